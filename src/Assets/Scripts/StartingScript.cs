using UnityEngine;

public class StartingScript : MainMenuControllerScript {
	/// <summary>
	/// Sets the static flag before MainMenu loads, so the controller there plays the intro. Missing
	/// keys get defaults: scores 0, options on. The key names must match what the controller reads.
	/// </summary>
	public override void Start () {
		
		MainMenuControllerScript.startingScreen = true;
		
		if (!PlayerPrefs.HasKey("bestScore_1")){PlayerPrefs.SetInt("bestScore_1", 0);} //If player never played the game
		if (!PlayerPrefs.HasKey("bestScore_2")){PlayerPrefs.SetInt("bestScore_2", 0);} //If player never played the game
		if (!PlayerPrefs.HasKey("bestScore_3")){PlayerPrefs.SetInt("bestScore_3", 0);} //If player never played the game
		
		if (!PlayerPrefs.HasKey("soundFXenabled")){PlayerPrefs.SetInt("soundFXenabled", 1);} //Default Player Preferences
		if (!PlayerPrefs.HasKey("MusicEnabled")){PlayerPrefs.SetInt("MusicEnabled", 1);}
		if (!PlayerPrefs.HasKey("ParticlesEnabled")){PlayerPrefs.SetInt("ParticlesEnabled", 1);}
		
		Application.LoadLevel("MainMenu");
	}
}
