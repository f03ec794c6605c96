/*
 * Moves one spawned block down at the shared game speed and reacts to whether its first child, the
 * holder, has children. While it does, Flexure runs: for 0.2 s after the jump time it lerps the
 * block 0.5 up and 0.5 outward from where it stood. Once the holder is empty, Deflexure fades the
 * colour and adds fall speed. Each pass zeroes the other's timer, so switching restarts the
 * timing.
 */
using UnityEngine;

public class BlockScript : GameControllerScript {

	private Vector2 blockPosition ;

	public Transform playerHolderTransform;

	private float flexureTimer ;
	private float flexureTime ;
	private float deflexureTimer;

	private Vector2 originalPosition_1 ;
	private Vector2 originalPosition_2 ;
	private Vector2 targetPosition ;

	private bool hasChild;

	private float additionalSpeed;
	public Color colorVisible;
	public Color colorInvisible;
	private float gameOverSpeed;

	public override void Start () {
		blockPosition = new Vector2 (transform.position.x,transform.position.y);
		playerHolderTransform = transform.GetChild(0).transform;
		flexureTimer =  0;
		flexureTime = 0.2f;
		deflexureTimer = 0;
		originalPosition_2 =  transform.position;
		gameOverSpeed = 0;

		originalPosition_2.x = transform.position.x;
		hasChild = false;

		if (transform.position.x < 0)
			targetPosition.x = transform.position.x +0.5f;
		else if (transform.position.x > 0)
			targetPosition.x = transform.position.x - 0.5f;
	}
	
	public override void Update () {

		if (! isPaused){

			if (playerHolderTransform.childCount > 0){

				if (! hasChild){
					hasChild = true;
				} 

				Flexure();
			}

			if (playerHolderTransform.childCount == 0)
				Deflexure();
		}


	}

	private void Flexure(){
		flexureTimer += Time.deltaTime;

		if (deflexureTimer != 0)
			deflexureTimer = 0;

		if (flexureTimer < TouchController.jumpTime || flexureTimer >= TouchController.jumpTime + flexureTime) {
			
			// Recording the position every frame outside the window means the lerp starts from
			// where the block stood just before the window opened.
			originalPosition_1 = transform.position;
			blockPosition.y -= currentSpeed * Time.deltaTime - gameOverSpeed ;
			
		}
		else if (flexureTimer >= TouchController.jumpTime && flexureTimer < TouchController.jumpTime + flexureTime) {
			
			targetPosition.y = originalPosition_1.y +0.5f; 
			
			if (transform.position.x > 0)
				targetPosition.x = originalPosition_1.x +0.5f;
			else if (transform.position.x < 0)
				targetPosition.x = originalPosition_1.x -0.5f;
			
			// The fraction runs from 0 to 1 across the 0.2 s window; e.g. 0.1 s into it the block
			// is halfway to the target.
			blockPosition = Vector2.Lerp(originalPosition_1, targetPosition,(flexureTimer- TouchController.jumpTime)/flexureTime);
			blockPosition.y -= currentSpeed * Time.deltaTime ;
		}
		else if (flexureTimer >= TouchController.jumpTime + flexureTime) {
			
			blockPosition.y-= currentSpeed*Time.deltaTime;
			
		}
		
		transform.position = blockPosition;
		originalPosition_2 = transform.position;
	}

	private void Deflexure(){
		if (hasChild){
			deflexureTimer += Time.deltaTime;
			// The lerp fraction is the timer itself, so the fade finishes after one second, and it
			// only runs if the holder has had a child.
			renderer.material.color = Color.Lerp(colorVisible,colorInvisible,deflexureTimer);
		}

		if (flexureTimer != 0)
			flexureTimer = 0;

		// Extra speed grows from 0 to 15 over two seconds; e.g. after one second it adds 7.5 units
		// per second.
		additionalSpeed = Mathf.Lerp(0,15,deflexureTimer/2);

		blockPosition.y -= (currentSpeed + additionalSpeed) * Time.deltaTime;
		transform.position = blockPosition;
	}

}
