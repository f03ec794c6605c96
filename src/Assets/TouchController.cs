/*
 * Drives the player in the game scene from screen taps. Each tap is mapped to a screen quadrant
 * and compared with the head of GameControllerScript.CombinationLog. In both cases the player is
 * reparented onto the next block and animated there over jumpTime, but a wrong tap also sets
 * preGameOver and leads to a fall. Update first runs the inherited touch dispatch, then the
 * falling sequence, then the jump animation; Jump interpolates it, and Update finishes it by
 * snapping to the target. State is shared through static fields on GameControllerScript and
 * MainMenuControllerScript.
 */
using UnityEngine;

public class TouchController : TouchLogic {
	/// <summary>
	/// Quadrant of the last tap: 1 upper-left, 2 upper-right, 3 lower-right, 4 lower-left.
	/// </summary>
	public static int touchpadInput;
	/// <summary>
	/// Index of the block the player is on. It is static, so Start resets it on each load.
	/// </summary>
	public static int jumpCounter;
	
	public Transform playerTransform;
	public Transform parentTransform;
	public Renderer parentRenderer;
	public Renderer playerRenderer;
	public GUITexture pauseBtm;
	
	private string parentTransformName;
	
	private Vector2 playerPosition;
	private Vector2 playerOriginalPosition;
	private Vector2 playerTargetPosition;
	
	private Vector3 playerRotation;
	private Vector3 playerOriginalRotation;
	private Vector3 playerTargetRotation;
	
	private Vector2 playerScale;
	
	private float jumpTimer;
	/// <summary>
	/// Jump length in seconds, set to 0.15 in Start. It is also the delay before a wrong tap turns
	/// into a fall.
	/// </summary>
	public static float jumpTime;
	private bool isJumping;
	
	/// <summary>
	/// True until the first tap; while it is true the player sinks with the scroll speed.
	/// </summary>
	private bool justStarted;
	
	private float GameOverTimer;
	private float additionalSpeed;
	private float bounceDistance;
	private AudioSource Falling, Jumping;
	
	// Use this for initialization
	public override void Start () {
		justStarted = true;
		touchToWatch = 64;
		
		jumpCounter = 0;
		
		isJumping = false;
		jumpTimer = 0;
		jumpTime = 0.15f;
		
		GameOverTimer = 0;
		
		playerTransform = GameObject.Find("Player").transform;
		playerRenderer = GameObject.Find("Player").renderer;
		
		Falling = GameObject.Find("Falling").audio;
		Jumping = GameObject.Find("Jumping").audio;
		
		// World position, used only while sinking or falling; jumps write localPosition instead.
		playerPosition = playerTransform.position;
	}
	
	// Update is called once per frame
	public override void Update () {
		// Touches are dispatched first, so a tap in this frame can start a jump that the code
		// below animates at once.
		base.Update();
		
		if (GameControllerScript.preGameOver){
			GameOverTimer+=Time.deltaTime;
			FallingModule();
		}
		
		// The game ends two seconds after a wrong tap, counted from when preGameOver was set.
		if (GameOverTimer >= 2){
			GameControllerScript.isGameOver = true;
		}
		
		if(!GameControllerScript.isPaused && !GameControllerScript.isGameOver){
		
			if (justStarted){
				// Example: at currentSpeed 3 and 60 fps the player drops 0.05 units per frame
				// until the first tap.
				playerPosition.y -= GameControllerScript.currentSpeed * Time.deltaTime;
				playerTransform.position = playerPosition;
			}
			
			// Sinking below y = -6 ends the game at once.
			if (playerTransform.position.y < -6){
				GameControllerScript.isGameOver = true;
			}
				
			if (isJumping){
				// Jump runs before the timer advances, so the first frame of a jump uses t = 0 and
				// no lerped frame reaches t = 1.
				Jump();
				jumpTimer+=Time.deltaTime;
			
				if (jumpTimer >= jumpTime){
					isJumping = false;
				
					jumpTimer = 0;
				
					// Snaps to the exact target because the lerp stops short of t = 1. At 60 fps
					// the frames use t = 0, 0.11, 0.22 and so on until jumpTimer passes 0.15.
					playerTransform.localPosition = playerTargetPosition;
					playerTransform.eulerAngles = playerTargetRotation;
			
					if (MainMenuControllerScript.soundFXEnabled == 1)
						if (!Jumping.isPlaying)
							Jumping.Play();
				}
			
			}
		}
			
	}
	
	public override void OnTouchBeganAnywhere () {
		if (!GameControllerScript.isPaused && !GameControllerScript.isGameOver && !GameControllerScript.preGameOver){
		touchToWatch = TouchLogic.currentTouch;
		
		// Taps on the pause button are not treated as moves.
		if(!pauseBtm.HitTest(Input.GetTouch(touchToWatch).position)){
		
		// Screen.width / 2 is integer division. On a 1080x1920 screen, a tap at (300, 1500) gives
		// 1. A tap exactly on a midline matches no quadrant, so touchpadInput keeps its previous
		// value.
		if (Input.GetTouch(touchToWatch).position.x < Screen.width / 2)
			if (Input.GetTouch(touchToWatch).position.y > Screen.height / 2){
				touchpadInput = 1;
			}
			
		if (Input.GetTouch(touchToWatch).position.x > Screen.width / 2)
			if (Input.GetTouch(touchToWatch).position.y > Screen.height / 2){
				touchpadInput = 2;
			}
			
		if (Input.GetTouch(touchToWatch).position.x > Screen.width / 2)
			if (Input.GetTouch(touchToWatch).position.y < Screen.height / 2){
				touchpadInput = 3;
			}
			
		if (Input.GetTouch(touchToWatch).position.x < Screen.width / 2)
			if (Input.GetTouch(touchToWatch).position.y < Screen.height / 2){
				touchpadInput = 4;
			}
		
		
		
		
		// RIGHT ANSWER
		if (touchpadInput == GameControllerScript.CombinationLog[0]){
			// Correct tap: the initial sink stops and the score rises by one.
			justStarted = false;
			
			GameControllerScript.score ++;
			
			// Shifts entries 0 to 9 left so the next expected quadrant sits at index 0, zeroes the
			// freed last slot and shortens LogCounter by one.
			GameControllerScript.CombinationLog[0] = GameControllerScript.CombinationLog[1];
			GameControllerScript.CombinationLog[1] = GameControllerScript.CombinationLog[2];
			GameControllerScript.CombinationLog[2] = GameControllerScript.CombinationLog[3];
			GameControllerScript.CombinationLog[3] = GameControllerScript.CombinationLog[4];
			GameControllerScript.CombinationLog[4] = GameControllerScript.CombinationLog[5];
			GameControllerScript.CombinationLog[5] = GameControllerScript.CombinationLog[6];
			GameControllerScript.CombinationLog[6] = GameControllerScript.CombinationLog[7];
			GameControllerScript.CombinationLog[7] = GameControllerScript.CombinationLog[8];
			GameControllerScript.CombinationLog[8] = GameControllerScript.CombinationLog[9];
			GameControllerScript.CombinationLog[9] = 0;
			
			GameControllerScript.LogCounter--;
		
			// Stops at blockNumber - 1, so further taps reuse the final block.
			if (jumpCounter < GameControllerScript.blockNumber-1){
				jumpCounter ++;
			}
		
		// Blocks are looked up by name, so an object named Block_<jumpCounter> must exist. The
		// player is parented to that block's first child.
		parentTransformName = "Block_" + jumpCounter;
		parentTransform = GameObject.Find(parentTransformName).transform;
		parentRenderer = GameObject.Find(parentTransformName).renderer;
			parentTransform = parentTransform.GetChild(0).transform;
			playerTransform.parent = parentTransform;
			
			playerTargetPosition.x = 0;
			playerTargetPosition.y = 0;
			// Setting parent keeps the world position, so this local position is the offset from
			// the new anchor, and the jump lerps it to (0, 0).
			playerOriginalPosition = playerTransform.localPosition;
			
			playerOriginalRotation.z = playerTransform.eulerAngles.z;
			
			playerTransform.localScale = playerTransform.parent.localScale;
	
			// Rounding absorbs float error in eulerAngles. A block turned 180 degrees about y
			// mirrors the angles: input 1 gives 45 on an unturned block and 315 on a turned one.
			// Any other y angle keeps the previous target rotation.
			if (Mathf.Round(parentTransform.eulerAngles.y) == 0) {
					if (touchpadInput == 1)
						playerTargetRotation.z = 45;
					else if (touchpadInput == 2)
						playerTargetRotation.z = 135;
					else if (touchpadInput == 3)
						playerTargetRotation.z = 225;
					else if (touchpadInput == 4)
						playerTargetRotation.z = 315;
			}
			else if (Mathf.Round(parentTransform.eulerAngles.y) == 180){
					if (touchpadInput == 1)
						playerTargetRotation.z = 315;
					else if (touchpadInput == 2)
						playerTargetRotation.z = 45;
					else if (touchpadInput == 3)
						playerTargetRotation.z = 135;
					else if (touchpadInput == 4)
						playerTargetRotation.z = 225;
				}			
			
			isJumping = true;
			
		}
		
		
		// WRONG ANSWER
		else if (touchpadInput != GameControllerScript.CombinationLog[0]){
			// A wrong tap still jumps to the next block, but it starts the fall countdown;
			// FallingModule takes over once jumpTime has passed.
			GameControllerScript.preGameOver = true;
			
			justStarted = false;
			
			if (jumpCounter < GameControllerScript.blockNumber-1){
				jumpCounter ++;
			}
		
		// This branch does not reassign parentRenderer, so the fall takes its colour from whatever
		// renderer the field already held.
		parentTransformName = "Block_" + jumpCounter;
		
		parentTransform = GameObject.Find(parentTransformName).transform;
		
		parentTransform = parentTransform.GetChild(0).transform;
		
		playerTransform.parent = parentTransform;
			
			playerTargetPosition.x = 0;
			playerTargetPosition.y = 0;
			playerOriginalPosition = playerTransform.localPosition;
			
			playerOriginalRotation.z = playerTransform.eulerAngles.z;
			
			playerTransform.localScale = playerTransform.parent.localScale;
			
			if (Mathf.Round(parentTransform.eulerAngles.y) == 0) {
					if (touchpadInput == 1)
						playerTargetRotation.z = 45;
					else if (touchpadInput == 2)
						playerTargetRotation.z = 135;
					else if (touchpadInput == 3)
						playerTargetRotation.z = 225;
					else if (touchpadInput == 4)
						playerTargetRotation.z = 315;
			}
			else if (Mathf.Round(parentTransform.eulerAngles.y) == 180){
					if (touchpadInput == 1)
						playerTargetRotation.z = 315;
					else if (touchpadInput == 2)
						playerTargetRotation.z = 45;
					else if (touchpadInput == 3)
						playerTargetRotation.z = 135;
					else if (touchpadInput == 4)
						playerTargetRotation.z = 225;
				}			
			
			isJumping = true;
			
		}
		}
		}
	}
	
	
	
	private void Jump () {
		// Position and rotation are lerped separately from the values recorded at the tap, with t
		// = jumpTimer / jumpTime.
		if (playerPosition != playerTargetPosition) {
		playerPosition = Vector2.Lerp (playerOriginalPosition, playerTargetPosition, jumpTimer/jumpTime);
		}
		if (playerRotation != playerTargetRotation) {
		playerRotation.z = Mathf.Lerp (playerOriginalRotation.z, playerTargetRotation.z, jumpTimer/jumpTime);
		}
		
		// playerPosition is a Vector2, so the local z becomes 0; playerRotation only ever receives
		// a z angle.
		playerTransform.localPosition = playerPosition;
		playerTransform.eulerAngles = playerRotation;
		
	}
	
	public override void OnTouchEndedAnywhere() {
		touchToWatch = 64;
	}
	
	private void FallingModule(){
		
		// Waits one jump length so the jump started by the wrong tap finishes first.
		if (GameOverTimer >= jumpTime){
			isJumping = false;
			
			// Runs only once, because after the detach parent is null and later frames only fall.
			if (playerTransform.parent != null){
				playerTransform.localPosition = playerTargetPosition;
				playerTransform.eulerAngles = playerTargetRotation;
				playerTransform.parent = null;
				// Switches playerPosition from local to world coordinates now that the player has
				// no parent.
				playerPosition = playerTransform.position;
			
				if (MainMenuControllerScript.soundFXEnabled == 1)
					if (!Falling.isPlaying) Falling.Play();
			}
			
			// Both ramps start when the fall starts, and Mathf.Lerp clamps t to 0..1. Example at
			// GameOverTimer 1.15: additionalSpeed = 15, and with x = 1, bounceDistance = lerp(2,
			// 0, 0.25) = 1.5.
			additionalSpeed = Mathf.Lerp(0, 30, ((GameOverTimer-jumpTime)/(2)));
			bounceDistance = Mathf.Lerp (Mathf.Abs(playerPosition.x*2), 0, ((GameOverTimer-jumpTime)/(4)));
			
			playerPosition.y -= (GameControllerScript.currentSpeed+additionalSpeed+bounceDistance) * Time.deltaTime;
			playerTransform.position = playerPosition;
		
			// Tints the player with the block's colour when a renderer is set.
			if (parentRenderer != null){
				playerRenderer.material.color = parentRenderer.material.color;
			}
		}
	}
	
	
}
