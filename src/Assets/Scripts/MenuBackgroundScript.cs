/*
 * Scrolls two background transforms down at the shared static currentSpeed each frame. When either
 * one's upper anchor drops below y = -6, it is lifted by the combined height of both backgrounds
 * so the pair loops without end.
 */
using UnityEngine;

public class MenuBackgroundScript : MainMenuControllerScript {
	public Transform[] Backgrounds;
	private Vector2 position1;
	private Vector2 position2;
	
	private Vector2 newPosition;
	public Transform AnchorDown_1;
	public Transform AnchorDown_2;
	public Transform AnchorUp_1;
	public Transform AnchorUp_2;

	/// <summary>
	/// Start and Update replace the controller's versions without calling them, so none of its menu
	/// setup or screen logic runs on this object.
	/// </summary>
	public override void Start () {
		position1 = Backgrounds[0].transform.position;
		position2 = Backgrounds[1].transform.position;
	}
	// Update is called once per frame
	public override void Update () {
	//main move
		position1.y -= currentSpeed * Time.deltaTime;
		position2.y -= currentSpeed * Time.deltaTime;
		
	//teleport behind another backround if its not visible 
		if (AnchorUp_1.position.y < -6){
			// Each Up minus Down anchor pair spans one background's height, so adding both moves
			// this background up past the other one. For example, heights of 10 and 10 lift it by
			// 20.
			position1.y += AnchorUp_1.position.y - AnchorDown_1.position.y + AnchorUp_2.position.y - AnchorDown_2.position.y;
		}
		
		if (AnchorUp_2.position.y < -6){
			position2.y += AnchorUp_1.position.y - AnchorDown_1.position.y + AnchorUp_2.position.y - AnchorDown_2.position.y;
		}
	
	//apply position
		Backgrounds[0].transform.position = position1;
		Backgrounds[1].transform.position = position2;
	}


}
