/*
 * Scrolls two background pieces down at half the shared game speed while not paused. When a
 * piece's upper anchor drops below y -6, that piece moves up by the combined height of both
 * pieces, each measured between its up and down anchors, so the pair tiles endlessly.
 */
using UnityEngine;

public class BackgroundScript : GameControllerScript {

	public Transform[] Backgrounds;

	private Vector2 position_1;
	private Vector2 position_2;
	private Vector2 newPosition;

	public Transform AnchorDown_1;
	public Transform AnchorDown_2;
	public Transform AnchorUp_1;
	public Transform AnchorUp_2;

	public override void Start () {
		
		position_1 = Backgrounds[0].transform.position;
		position_2 = Backgrounds[1].transform.position;
	}
	
	public override void Update () {

		if (! isPaused){

			position_1.y -= currentSpeed*Time.deltaTime*0.5f;
			position_2.y -= currentSpeed*Time.deltaTime*0.5f;

			if (AnchorUp_1.position.y < -6)
				position_1.y += (AnchorUp_1.position.y - AnchorDown_1.position.y +AnchorUp_2.position.y - AnchorDown_2.position.y);
		
			if (AnchorUp_2.position.y < -6)
				position_2.y += (AnchorUp_1.position.y - AnchorDown_1.position.y +AnchorUp_2.position.y - AnchorDown_2.position.y);
		
			Backgrounds[0].transform.position = position_1;
			Backgrounds[1].transform.position = position_2;

		}
	}
}
