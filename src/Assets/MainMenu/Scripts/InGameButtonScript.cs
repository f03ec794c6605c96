/*
 * A touch button for pause, resume, restart or menu. A touch that begins on the enabled texture is
 * remembered, and the chosen action runs only when that same touch ends, with a click sound if
 * effects are on.
 */
using UnityEngine;

public class InGameButtonScript : TouchLogic {

	public enum ButtonType{pauseBtn,resumeBtn,restartBtn,menuBtn}
	public ButtonType buttonType = ButtonType.pauseBtn;

	private AudioSource Click;
	private AudioSource Pause;

	public override void Start () {
		touchToWatch = 64;

		Click = GameObject.Find("Click").audio;
		Pause = GameObject.Find("Pause").audio;
		
	}

	
	public override void OnTouchBegan(){

		if (guiTexture.enabled)
			touchToWatch = currentTouch;
	}
	
	public override void OnTouchMovedAnywhere(){
	}

	public override void OnTouchStayedAnywhere(){
	}

	public override void OnTouchEnded(){

		if (touchToWatch == currentTouch) {

			if (MainMenuControllerScript.soundFXEnabled == 1)
				Click.Play();

			switch (buttonType) {
			case ButtonType.pauseBtn: 
				GameControllerScript.isPaused = true; 
				
				if (MainMenuControllerScript.soundFXEnabled == 1)
					Pause.Play();
				break;
			case ButtonType.resumeBtn: 
				GameControllerScript.isPaused = false; 
				break;
			case ButtonType.restartBtn: 
				Application.LoadLevel(Application.loadedLevel); 
				GameControllerScript.isPaused = false;
				break; 
			case ButtonType.menuBtn: 
				Application.LoadLevel("MainMenu");
				break; 
				
			}
			
			// Resetting to the value Start sets clears the remembered touch, so a later touch must
			// begin on the button again.
			touchToWatch = 64;
		}
	}
}
