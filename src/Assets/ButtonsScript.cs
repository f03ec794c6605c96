/*
 * Handles one main-menu button. A press is remembered only when it starts on this button's visible
 * texture, and the action runs only when that same touch index ends. The action either switches
 * the static screen flags in MainMenuControllerScript or toggles a saved 0/1 setting, then plays a
 * click if sound effects are on.
 */
using UnityEngine;

public class ButtonsScript : MenuTouchLogic {
	
	public enum ButtonType {playBtn, highscoresBtn, creditsBtn, sound, music, particles};
	/// <summary>
	/// Set per button object; selects the branch taken in OnTouchEnded.
	/// </summary>
	public ButtonType buttonType;
	
	private AudioSource Click;
	
	// Use this for initialization
	public override void Start (){
		// Reset value; OnTouchEnded acts only when this equals the index of the ending touch, so
		// the button does nothing until OnTouchBegan records a touch.
		touchToWatch = 64;
		
		Click = GameObject.Find("Click").audio;
	}
	
	public override void OnTouchBegan () {
		
		// A press on a hidden button is never recorded, so its action cannot fire.
		if (guiTexture.enabled)
		touchToWatch = MenuTouchLogic.currentTouch;
	}
	
	public override void OnTouchBeganAnywhere () {
		// Any touch anywhere leaves the highscores or credits screen for the menu. Every button
		// runs this, but each one writes the same values, so the repeats change nothing further.
		if (MainMenuControllerScript.highscoresScreen ||
		MainMenuControllerScript.creditsScreen){
			MainMenuControllerScript.menuScreen = true;
			MainMenuControllerScript.highscoresScreen = false;
			MainMenuControllerScript.creditsScreen = false;
		}
	}
	
	public override void OnTouchEnded () {
		// Only the touch that armed this button counts, and never while the starting screen is up.
		if (touchToWatch == MenuTouchLogic.currentTouch && !MainMenuControllerScript.startingScreen){
			
			switch (buttonType){
				
				case ButtonType.playBtn:
					Application.LoadLevel ("Game");
				
				break;
				
				case ButtonType.highscoresBtn:
				MainMenuControllerScript.menuScreen = false;
				MainMenuControllerScript.highscoresScreen = true;
				MainMenuControllerScript.creditsScreen = false;
				break;
				
				case ButtonType.creditsBtn:
				MainMenuControllerScript.menuScreen = false;
				MainMenuControllerScript.highscoresScreen = false;
				MainMenuControllerScript.creditsScreen = true;
				break;
				
				case ButtonType.music:
				// Toggles 0 to 1 and 1 to 0 and saves the result under the same key; any other
				// value is left as it is. The sound and particles cases follow the same pattern.
				if (MainMenuControllerScript.MusicEnabled == 0){
					MainMenuControllerScript.MusicEnabled = 1;
					PlayerPrefs.SetInt ("MusicEnabled", 1);
				}
				else if (MainMenuControllerScript.MusicEnabled == 1){
					MainMenuControllerScript.MusicEnabled = 0;
					PlayerPrefs.SetInt ("MusicEnabled", 0);
				}
				
				break;
				
				case ButtonType.sound:
				if (MainMenuControllerScript.soundFXEnabled == 0){
					MainMenuControllerScript.soundFXEnabled = 1;
					PlayerPrefs.SetInt ("soundFXenabled", 1);
				}
				else if (MainMenuControllerScript.soundFXEnabled == 1){
					MainMenuControllerScript.soundFXEnabled = 0;
					PlayerPrefs.SetInt ("soundFXenabled", 0);
				}
				break;
				
				case ButtonType.particles:
				if (MainMenuControllerScript.ParticlesEnabled == 0){
					MainMenuControllerScript.ParticlesEnabled = 1;
					PlayerPrefs.SetInt ("ParticlesEnabled", 1);
				}
				else if (MainMenuControllerScript.ParticlesEnabled == 1){
					MainMenuControllerScript.ParticlesEnabled = 0;
					PlayerPrefs.SetInt ("ParticlesEnabled", 0);
				}
				break;
			}
			
			// This check runs after the switch, so turning sound effects on plays the click, while
			// turning them off plays nothing.
			if (MainMenuControllerScript.soundFXEnabled == 1){
				Click.Play();
			}
			
			// Disarms the button, so the next action needs a new press that begins on it.
			touchToWatch = 64;
		}
	}
	
	public override void OnTouchEndedAnywhere () {
		// A touch released anywhere, including off the button, also disarms it.
		touchToWatch = 64;
	}
	
}
