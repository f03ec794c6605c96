/*
 * Base class for the game scripts and holder of the static state they share: pause and game-over
 * flags, speed, score, best scores and the newest five blocks. Start loads saved scores and
 * settings, finds scene objects, resets state and spawns the first block. Each unpaused frame the
 * speed ramps up, and once the newest block reaches y 6 the array shifts and a new block spawns on
 * the other side. Music cross-fades with pause music.
 */
using UnityEngine;

public class GameControllerScript : MonoBehaviour {

	public static bool isPaused ;
	public static bool preGameOver;
	
	private float spawningY ;

	private float deltaY;
	private float destroyingY;

	private float spawningXLeft;
	private float spawningXRight;
	private float rotationY;

	private Vector2 spawnPosition;
	private Vector2 position;
	
	private Vector3 spawnRotation;
	private Vector3 spawnScale;

	public static float GameTimer ;
	public static float blockTimer;
	public static int LogCounter ;
	public static int blockNumber ;

	private GameObject blockToWatch;
	public static GameObject[] Blocks ;
	
	public static int[] CombinationLog;
	
	public static string LeftOrRight;
	
	public static float minimumSpeed;
	public static float maximumSpeed;
	public static float currentSpeed;
	public static float accelerationTime;

	private float randomGenerator;
	private int LogInt;

	public static int score ;
	public GUIText scoreText;

	public static int bestScore_1;
	public static int bestScore_2;
	public static int bestScore_3;

	private GameObject block;
	public static Transform BlockHolderTransform;
	public static bool isGameOver;

	public GameObject B1;
	public GameObject B2;
	public GameObject B3;
	public GameObject B4;

	private AudioSource Music;
	private AudioSource Music_pause;

	private ParticleSystem ParticleSystem_1;
	private ParticleSystem ParticleSystem_2;

	public static int soundFXEnabled ;
	public static int MusicEnabled;
	private float audioTimer ;
	private float currentVolume ;

	public virtual void Start () {

		if (! PlayerPrefs.HasKey("bestScore_1"))
			PlayerPrefs.SetInt("bestScore_1",0);

		bestScore_1 = PlayerPrefs.GetInt("bestScore_1");


		if (! PlayerPrefs.HasKey("bestScore_2"))
			PlayerPrefs.SetInt("bestScore_2",0);
			
		bestScore_1 = PlayerPrefs.GetInt("bestScore_2");

		if (! PlayerPrefs.HasKey("bestScore_3"))
			PlayerPrefs.SetInt("bestScore_3",0);

		bestScore_1 = PlayerPrefs.GetInt("bestScore_1");
		bestScore_2 = PlayerPrefs.GetInt("bestScore_2");
		bestScore_3 = PlayerPrefs.GetInt("bestScore_3");

		soundFXEnabled = PlayerPrefs.GetInt("soundFXenabled");
		MusicEnabled = PlayerPrefs.GetInt("MusicEnabled");

		BlockHolderTransform = GameObject.Find("BlockHolder").transform;
		Music = GameObject.Find("Music").audio;
		Music_pause = GameObject.Find("Music_pause").audio;

		ParticleSystem_1 = GameObject.Find("ParticleSystem_1").particleSystem;
		ParticleSystem_2 = GameObject.Find("ParticleSystem_2").particleSystem;

		score = 0;

		isPaused = false;
		isGameOver = false;
		preGameOver = false;

		spawningXLeft = -2.5f;
		spawningXRight = 2.5f; 
		spawningY = 9;

		// Blocks[0] holds the newest block and index 4 the oldest.
		Blocks = new GameObject[5];
		CombinationLog = new int[10];

		spawnScale = new Vector2(0.2f,0.2f);
		LeftOrRight = "Right";

		minimumSpeed = 1;
		maximumSpeed = 8;
		accelerationTime = 350;

		GameTimer = 0;
		audioTimer = 0;
		// The array was just created, so this is null; Spawn below sets the real block to watch.
		blockToWatch = Blocks[0];

		blockNumber = 1;
		LogCounter = 0;

		Spawn();
		SettingsModule();
	}

	public virtual void Update () {

		if (! isPaused && ! isGameOver && ! preGameOver ){

			GameLogic();
			TextModule();
		}

		if (MusicEnabled == 1){
			VolumeModule();
		}
	}

	private void GameLogic(){
		
		GameTimer += Time.deltaTime;
		// Speed rises linearly from 1 to 8 over 350 seconds and then stays at 8 because Mathf.Lerp
		// clamps; e.g. after 175 s it is 4.5.
		currentSpeed = Mathf.Lerp(minimumSpeed,maximumSpeed,GameTimer/accelerationTime);
		
		
		// The block at index 4 is destroyed before the shift overwrites it, and shifting frees
		// index 0 for Spawn.
		if (blockToWatch.transform.position.y <=6){
			if (Blocks[4] != null)
				Destroy (Blocks[4].gameObject,0);
			
			Blocks[4] = Blocks[3];
			Blocks[3] = Blocks[2];
			Blocks[2] = Blocks[1];
			Blocks[1] = Blocks[0];
			
			Spawn();
		}
		
	}

	private void Spawn(){
		
		// Each call spawns on the side named by LeftOrRight and flips it. It also turns this
		// controller, whose rotation the new block copies: -45 on z, mirrored by 180 on y for the
		// right side.
		if (LeftOrRight == "Left"){
			spawnPosition = new Vector2(spawningXLeft,spawningY);
			LeftOrRight = "Right";
			
			spawnRotation.y = 0;
			spawnRotation.z = -45;
			transform.eulerAngles = spawnRotation;
		}
		
		else if (LeftOrRight == "Right"){
			spawnPosition = new Vector2(spawningXRight,spawningY);
			LeftOrRight = "Left";
			
			spawnRotation.y = 180;
			spawnRotation.z = -45;
			transform.eulerAngles = spawnRotation;
		}
		
		
		CombinationLogModule();
		
		if (LogInt == 1)
			block = B1;
		else if (LogInt == 2)
			block = B2;
		else if (LogInt == 3)
			block = B3;
		else if (LogInt == 4)
			block = B4;
		
		GameObject newBlock = Instantiate(block, spawnPosition,transform.rotation) as GameObject;
		
		Blocks[0] = newBlock;
		newBlock.transform.localScale = spawnScale;
		blockToWatch = Blocks[0];

		newBlock.gameObject.name = "Block_"+(blockNumber++).ToString();

	}

	private void CombinationLogModule(){
		// With int arguments Random.Range returns 0 to 99, so each of the four prefabs has a 25
		// percent chance.
		randomGenerator = Random.Range(0,100);

		if (randomGenerator >= 0 && randomGenerator < 25)
			LogInt = 1;
		else if (randomGenerator >= 25 && randomGenerator < 50)
			LogInt = 2;
		else if (randomGenerator >= 50 && randomGenerator < 75)
			LogInt = 3;
		else if (randomGenerator >= 75 && randomGenerator <= 100)
			LogInt = 4;
					
		// The counter keeps growing, but only the first ten choices are stored, which keeps the
		// index inside the array.
		if (LogCounter < CombinationLog.Length)
			CombinationLog[LogCounter] = LogInt;
		LogCounter ++;
	}

	private void TextModule(){
		scoreText.text = score.ToString();
	}

	private void SettingsModule(){

		if (PlayerPrefs.GetInt("MusicEnabled") == 1){
			Music.Play();
		}

		if (PlayerPrefs.GetInt("ParticlesEnabled") == 1){
		ParticleSystem_1.enableEmission = true;
		ParticleSystem_2.enableEmission = true;
		}
	}

	private void VolumeModule(){
		
		// While paused or over, audioTimer climbs to the pause screen's appear time; otherwise it
		// falls back to 0. Main volume goes from 1 at 0 to 0 at appearTime and the pause music
		// gets the rest; e.g. halfway, each plays at 0.5.
		if (isPaused || isGameOver){

			if (audioTimer < PauseScript.appearTime)
				audioTimer += Time.deltaTime;
		}
		else
			if (audioTimer >0)
				audioTimer -= Time.deltaTime ;
				
		if (audioTimer > PauseScript.appearTime && Music.isPlaying)
			Music.Pause();
		
		else if (audioTimer < PauseScript.appearTime && ! Music.isPlaying)
			Music.Play();
		
		if (isPaused || isGameOver){
			if (! Music_pause.isPlaying)
				Music_pause.Play();
		}


		if ( ! isPaused || ! isGameOver){
			if (audioTimer <= 0)
				Music_pause.Pause();
		}
		
		currentVolume = Mathf.Lerp(1,0,audioTimer/PauseScript.appearTime);

		Music.volume = currentVolume;
		Music_pause.volume = 1 - currentVolume;
	}

	/// <summary>
	/// Setting the shared flag stops GameLogic and makes PauseScript show its screen.
	/// </summary>
	private void OnApplicationPause(){
		isPaused = true;
	}

}
