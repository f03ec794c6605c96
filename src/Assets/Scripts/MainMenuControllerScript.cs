using UnityEngine;

/// <summary>
/// Menu state is static, so it survives scene reloads and is shared with every subclass instance. A
/// subclass that overrides Start or Update skips this class's versions.
/// </summary>
public class MainMenuControllerScript : MonoBehaviour {
	public static bool highscoresScreen;
	public static bool creditsScreen;
	public static bool menuScreen;
	public static bool startingScreen;
	
	public static int soundFXEnabled;
	public static int MusicEnabled;
	public static int ParticlesEnabled;
	
	public Color colorVisible;
	public Color colorInvisible;
	
	private Color color_1;
	private Color color_2;
	private Color color_3;
	
	private Vector2 positionLeft;
	private Vector2 positionMidle;
	private Vector2 positionRight;
	
	private Vector2 position_1;
	private Vector2 position_2;
	private Vector2 position_3;
	
	private float Timer_1; //MenuScreen Timer
	private float Timer_2; //HighscoreScreen Timer
	private float Timer_3; //CreditsScreen Timer
	private float startTimer;
	
	public float changingTime; //Seconds for changing screens
	public float countingTime; //seconds for counting highscore
	
	public Transform MenuScreenTransform;
	public Transform HighscoresScreenTransform;
	public Transform CreditsScreenTransform;
	
	public GUITexture[] MenuComponents; //Menu components
	public GUITexture[] HighscoresComponents_Textures; //Highscore components (ui items)
	public GUIText[] HighscoresComponents_Text; //Highscore components (text only)
	public GUITexture[] CreditsComponents; //Credit components
	
	public GUITexture title; //the name of the game (or the piece to dissapear in the beginning)
	private GUITexture HeadphonesRecommended;
	
	//Highscores
	private int highscore_1;
	private int highscore_2;
	private int highscore_3;
	private float highscore_1_number;
	private float highscore_2_number;
	private float highscore_3_number;
	public GUIText highscore_1_text; //score - numbers go here
	public GUIText highscore_2_text; //score - numbers go here
	public GUIText highscore_3_text; //score - numbers go here
	
	//System
	private float Ratio; //LERP change values
	
	//Background Speed
	public static float currentSpeed; //speed of vertical background movement for MenuBackgroundScript
	
	//Starting Screen
	private Vector2 targetTitlePosition;
	private Vector2 startingTitlePosition;
	private Vector2 currentTitlePosition;
	private Vector2 currentHeadphonesPosition;
	
	//Particles
	private ParticleSystem particles;
	
	//Settings - true/false images for soundFX, Music and Particles
	private GUITexture soundFXEnabled_true; 
	private GUITexture soundFXEnabled_false; 
	private GUITexture MusicEnabled_true; 
	private GUITexture MusicEnabled_false; 
	private GUITexture ParticlesEnabled_true; 
	private GUITexture ParticlesEnabled_false;
	private AudioSource Music;
	
	public virtual void Start () {
		//get saved playerpreferences (scores, options)
		highscore_1 = (PlayerPrefs.GetInt("bestScore_1"));
		highscore_2 = (PlayerPrefs.GetInt("bestScore_2"));
		highscore_3 = (PlayerPrefs.GetInt("bestScore_3"));
		print(PlayerPrefs.GetInt("bestScore_1"));
		print(PlayerPrefs.GetInt("bestScore_2"));
		print(PlayerPrefs.GetInt("bestScore_3"));
		soundFXEnabled = (PlayerPrefs.GetInt("soundFXenabled"));
		MusicEnabled = (PlayerPrefs.GetInt("MusicEnabled"));
		ParticlesEnabled = (PlayerPrefs.GetInt("ParticlesEnabled"));
		
		//assign objects
		particles = GameObject.Find("Particle System").particleSystem;
		
		soundFXEnabled_true = GameObject.Find("soundFXenabled_true").guiTexture;
		soundFXEnabled_false = GameObject.Find("soundFXenabled_false").guiTexture;
		MusicEnabled_true = GameObject.Find("MusicEnabled_true").guiTexture;
		MusicEnabled_false = GameObject.Find("MusicEnabled_false").guiTexture;
		ParticlesEnabled_true = GameObject.Find("ParticlesEnabled_true").guiTexture;
		ParticlesEnabled_false = GameObject.Find("ParticlesEnabled_false").guiTexture;
		
		HeadphonesRecommended = GameObject.Find("HeadphonesRecommended").guiTexture;
		// Replaces whatever was assigned to title in the Inspector.
		title = GameObject.Find("Title").guiTexture;
		Music = GameObject.Find("Music").audio; //get AudioSource in the middle
		
		//if the initial "Starting Screen"
		if (startingScreen){ //initially true/false
			menuScreen = false;
			particles.enableEmission = false; //disable Particles
		}
		
		//If second, third etc
		if (!startingScreen){ //initially true/false
			menuScreen = true;
			// This enables emission even when ParticlesEnabled is 0. SettingsModule turns it off
			// again on the first Update.
			particles.enableEmission = true; //enable Particles
		}
		
		highscoresScreen = false; //always
		
		HeadphonesRecommended.color = colorInvisible;
		
		// Screens sit at x -1, 0 and 1. The menu is in the middle, highscores off to the right,
		// credits off to the left.
		positionLeft = new Vector2(-1f, 0f);
		positionMidle = new Vector2(0f, 0f);
		positionRight = new Vector2(1f, 0f);
		
		targetTitlePosition = new Vector2(0.5f, 0.91f);
		startingTitlePosition = new Vector2(0.5f, 0.5f);
		
		position_1 = positionMidle;
		position_2 = positionRight;
		position_3 = positionLeft;
		
		changingTime = 1f;
		// Inspector values for these two are replaced here.
		countingTime = 1f; //countingTime should always be the same or LESS than changingTime
		
		currentSpeed = 1;
	
		//make every piece of UI invisible
		foreach (GUITexture tex in MenuComponents){
			tex.color = colorInvisible;
		}
		foreach (GUITexture tex in HighscoresComponents_Textures){
			tex.color = colorInvisible;
		}
		foreach (GUITexture tex in CreditsComponents){
			tex.color = colorInvisible;
		}
		foreach (GUIText t in HighscoresComponents_Text){
			t.color = colorInvisible;
		}
	}

	// Update is called once per frame
	public virtual void Update () {
		// If more than one flag is set, several modules run in the same frame. SettingsModule
		// always runs last.
		if (menuScreen){MenuScreenModule();}
		if (highscoresScreen){HighscoreScreenModule();}
		if (creditsScreen){CreditsScreenModule();}
		if (startingScreen){StartingScreenModule();}
		
		SettingsModule();
	}
	
	//main menu module
	private void MenuScreenModule(){
		
		Timer_1 += Time.deltaTime;
		// Zeroing the other screens' timers makes each screen's fade start over from 0 the next
		// time it opens.
		if (Timer_2 != 0){Timer_2=0;}
		if (Timer_3 != 0){Timer_3=0;}
		
		Ratio = Timer_1 / changingTime;
		
		color_1 = Color.Lerp(colorInvisible, colorVisible, Ratio);
		color_2 = Color.Lerp(colorVisible, colorInvisible, Ratio);
		
		// Each frame lerps from the current position rather than the start, so the slide eases
		// out. Once Ratio reaches 1 after changingTime seconds, the clamped lerp lands exactly on
		// the target.
		position_1 = Vector2.Lerp(position_1, positionMidle, Ratio);//idle, 1 waay LEFT, 2 way RIGHT
		position_2 = Vector2.Lerp(position_2, positionRight, Ratio);//idle, 1 way RIGHT, 2 way RIGHT
		position_3 = Vector2.Lerp(position_3, positionLeft, Ratio);//idle, 1 way LEFT, 2 way RIGHT
	
		//fade text objects
		foreach (GUITexture tex in MenuComponents){ //main Menu owned items
			tex.color = color_1;
		}
		foreach (GUITexture tex in HighscoresComponents_Textures){
			tex.color = color_2;
		}
		foreach (GUITexture tex in CreditsComponents){
			tex.color = color_2;
		}
		foreach (GUIText t in HighscoresComponents_Text){ 
			t.color = color_2;
		}
		
		MenuScreenTransform.position = position_1;
		HighscoresScreenTransform.position = position_2;
		CreditsScreenTransform.position = position_3;
		
		// These are reset while on the menu, so the next visit to highscores counts up from 0
		// instead of showing the last value.
		highscore_1_text.text = "0";
		highscore_2_text.text = "0";
		highscore_3_text.text = "0";
	}
	
	//Highscores screen module
	private void HighscoreScreenModule(){
	
		Timer_2 += Time.deltaTime;
		if (Timer_1 != 0){Timer_1=0;}
		if (Timer_3 != 0){Timer_3=0;}
		
		Ratio = Timer_2 / changingTime;
		
		color_1 = Color.Lerp(colorVisible, colorInvisible, Ratio);
		color_2 = Color.Lerp(colorInvisible, colorVisible, Ratio);
		
		position_1 = Vector2.Lerp(position_1, positionLeft, Ratio);
		position_2 = Vector2.Lerp(position_2, positionMidle, Ratio);
		position_3 = positionLeft;
		
			//fade text objects
		foreach (GUITexture tex in MenuComponents){
			tex.color = color_1;
		}
		foreach (GUITexture tex in HighscoresComponents_Textures){
			tex.color = color_2;
		}
		foreach (GUIText t in HighscoresComponents_Text){ 
			// Every channel is doubled, alpha included, so the text is twice as strong as the
			// textures at each step of the fade.
			t.color = color_2 * 2;
		}
		
		MenuScreenTransform.position = position_1;
		HighscoresScreenTransform.position = position_2;
		CreditsScreenTransform.position = position_3;
		
		//Count Highscore
		if (Timer_2 >= changingTime){
			HighscoreTextModule();
		}
	}
	
	/// <summary>
	/// Credits slide in from the left while the menu moves off to the right. Highscores snap to the
	/// right and are hidden at once.
	/// </summary>
	private void CreditsScreenModule(){
		
		Timer_3 += Time.deltaTime;
		if (Timer_1 != 0){Timer_1=0;}
		if (Timer_2 != 0){Timer_2=0;}
		
		Ratio = Timer_3 / changingTime;
		
		color_1 = Color.Lerp(colorVisible, colorInvisible, Ratio);
		color_2 = Color.Lerp(colorInvisible, colorVisible, Ratio);
		
		position_1 = Vector2.Lerp(position_1, positionRight, Ratio);
		position_2 = positionRight;
		position_3 = Vector2.Lerp(position_3, positionMidle, Ratio);
		
			//fade text objects
		foreach (GUITexture tex in MenuComponents){
			tex.color = color_1;
		}
		foreach (GUITexture tex in HighscoresComponents_Textures){
			tex.color = colorInvisible;
		}
		foreach (GUIText t in HighscoresComponents_Text){ 
			t.color = colorInvisible;
		}
		foreach (GUITexture tex in CreditsComponents){
			tex.color = color_2;
		}
		
		MenuScreenTransform.position = position_1;
		CreditsScreenTransform.position = position_3;
		HighscoresScreenTransform.position = position_2;
	}
	
	//Prepairing/ counting and animating count for Highscores Module
	private void HighscoreTextModule(){

	//CountingModule
	//increment "score" texts until they reach their value, all have the same count time, but start at different times
	highscore_1_number = Mathf.Round(Mathf.Lerp(0, highscore_1, (Timer_2 - changingTime) / countingTime));
	highscore_2_number = Mathf.Round(Mathf.Lerp(0, highscore_2, (Timer_2 - changingTime) / countingTime));
	highscore_3_number = Mathf.Round(Mathf.Lerp(0, highscore_3, (Timer_2 - changingTime) / countingTime));
	
	highscore_1_text.text = highscore_1_number.ToString();
	highscore_2_text.text = highscore_2_number.ToString();
	highscore_3_text.text = highscore_3_number.ToString();

	}
	
	//starting screen module
	private void StartingScreenModule(){
		
		startTimer += Time.deltaTime;
		if (Timer_3 != 0){Timer_3=0;}
		if (Timer_2 != 0){Timer_2=0;}
		if (Timer_1 != 0){Timer_1=0;}
	
		Ratio = startTimer / changingTime;
		
		//title
		color_1 = Color.Lerp(colorInvisible, colorVisible, (startTimer) / 3f); //Appearing 
		color_2 = Color.Lerp(colorVisible, colorInvisible, (startTimer - 3f) / 2f); //Disappearing
		
		currentTitlePosition = Vector2.Lerp(startingTitlePosition, targetTitlePosition, (startTimer - 3f) / 2f); //Vector Lerping
		currentHeadphonesPosition.x = currentTitlePosition.x;
		currentHeadphonesPosition.y = currentTitlePosition.y - 0.1f;

		
		// The headphones notice copies this doubled alpha while startTimer is under 3 s.
		color_1.a *= 2f; //to make "title" a litle stronger
		title.color = color_1; //change color
		
		title.transform.position = currentTitlePosition; //set it to move
		HeadphonesRecommended.transform.position = currentHeadphonesPosition;
		
		//headpones 
		if (startTimer < 3f){
			HeadphonesRecommended.color = color_1;
		}
		
		else if (startTimer >= 3f){
			HeadphonesRecommended.color = color_2;
		}
		
		
		//deactivate starting screen and make particles visible
		if (startTimer > 5f){
			startingScreen = false;
			menuScreen = true;
			// Particles stay off during the intro and are only switched on here if the player
			// allows them.
			if (ParticlesEnabled == 1){
				particles.enableEmission = true;
			}
		}
	}
	
	//SettingsModule - handles what to do with player preferences
	private void SettingsModule(){
		
		// Runs every frame, so a changed preference applies at once. Values other than 0 and 1
		// match no branch and leave the previous state.
		if (ParticlesEnabled == 0 && particles.enableEmission == true){
			particles.enableEmission = false;
		}
		
		// The startingScreen check keeps emission off during the intro.
		if (ParticlesEnabled == 1 && particles.enableEmission == false && (startingScreen == false)){
			particles.enableEmission = true;
		}
		
		if (MusicEnabled == 0 && Music.isPlaying == true){
			Music.Pause ();
		}
		if (MusicEnabled == 1 && Music.isPlaying == false){
			Music.Play ();
		}
		
		
		if (soundFXEnabled == 1){
			soundFXEnabled_true.enabled = true;
			soundFXEnabled_false.enabled = false;
		}
		else if (soundFXEnabled == 0){
			soundFXEnabled_true.enabled = false;
			soundFXEnabled_false.enabled = true;
		}
		
		if (MusicEnabled == 1){
			MusicEnabled_true.enabled = true;
			MusicEnabled_false.enabled = false;
		}
		else if (MusicEnabled == 0){
			MusicEnabled_true.enabled = false;
			MusicEnabled_false.enabled = true;
		}
		
		if (ParticlesEnabled == 1){
			ParticlesEnabled_true.enabled = true;
			ParticlesEnabled_false.enabled = false;
		}
		else if (ParticlesEnabled == 0){
			ParticlesEnabled_true.enabled = false;
			ParticlesEnabled_false.enabled = true;
		}
		//change them true/false
	}
}
