/*
 * Shows the game-over screen once the shared game-over flag is set, and saves the score into the
 * three best-score slots. Each game-over frame enables the panel widgets and advances one timer
 * from which every fade and the score count-up are derived.
 */
using UnityEngine;


public class GameOverScript : GameControllerScript {

	private bool scoreUpdate;
	public GUITexture Background;
	public GUITexture GameOverText;
	public GUITexture Line;
	public GUITexture AgainBtn;
	public GUITexture MenuBtn;
	public GUITexture PauseBtn;
	public GUIText scoreTxt;
	public Color colorVisible;
	public Color colorInvisible;
	public Color color_1;
	public Color color_2;
	public Color color_3;


	private float Timer;
	private float appearTime ;
	private float counterTime;
	private float scoreNumber;

	public GUITexture Instructions;
	public GUIText Score;
	public GameObject player;

	public override void Start () {

		appearTime = 2;
		counterTime = 1;

		Background.color = colorInvisible;
		GameOverText.color = colorInvisible;
		Line.color = colorInvisible;
		AgainBtn.color = colorInvisible;
		MenuBtn.color = colorInvisible;
		scoreTxt.color = colorInvisible;



	}
	
	public override void Update () {

		if (isGameOver){

			// A score above the third best starts a save pass; it shifts slots down using the best
			// scores loaded at Start.
			if (score > bestScore_3)
				scoreUpdate = true;

			GameOverScreen();
		}

		if (preGameOver)
			PauseBtn.enabled = false;

		if (scoreUpdate){

			// E.g. with best scores 50, 30 and 20 and a score of 40, the second branch writes 30
			// to slot 3 and 40 to slot 2.
			if (score>= bestScore_1){
				PlayerPrefs.SetInt("bestScore_3",bestScore_2);
				PlayerPrefs.SetInt("bestScore_2",bestScore_1);
				PlayerPrefs.SetInt("bestScore_1",score);

			}
			else if (score >= bestScore_2 && score <= bestScore_1){
				PlayerPrefs.SetInt("bestScore_3",bestScore_2);
				PlayerPrefs.SetInt("bestScore_2",score);

			}
			else if (score >= bestScore_3 && score <= bestScore_2){
				PlayerPrefs.SetInt("bestScore_3",score);
			}

		scoreUpdate = false;
		}
	}

	private void GameOverScreen(){
		Background.enabled = true;
		Line.enabled = true;
		AgainBtn.enabled = true;
		MenuBtn.enabled = true;
		scoreTxt.enabled = true;
		GameOverText.enabled = true;
		PauseBtn.enabled = false;
		
		Timer += Time.deltaTime;
		
		// With appearTime 2 and counterTime 1, the panel fades in over 0–2 s, game elements fade
		// out over 0–2 s, the shown score counts from 0 to the final score over 2–3 s and the
		// buttons fade in over 3–5 s. The lerps clamp, so each value rests at its end.
		color_1 = Color.Lerp(colorInvisible,colorVisible,Timer/appearTime);
		color_2 = Color.Lerp(colorInvisible, colorVisible,(Timer - appearTime - counterTime)/appearTime);
		color_3 = Color.Lerp(colorVisible*2, colorInvisible*2, Timer/appearTime);
		scoreNumber = Mathf.Round (Mathf.Lerp (0,score,(Timer - appearTime)/counterTime));

		Background.color = color_1;
		GameOverText.color = color_1;
		Line.color = color_1;
		AgainBtn.color = color_2;
		MenuBtn.color = color_2;
		scoreTxt.color = color_1*2;
		Instructions.color = color_3/2;
		PauseBtn.color = color_3;
		Score.color = color_3;

		if (Blocks[0] != null)
			Blocks[0].renderer.material.color = color_3;
		if (Blocks[1] != null)
			Blocks[1].renderer.material.color = color_3;
		if (Blocks[2] != null)
			Blocks[2].renderer.material.color = color_3;
		if (Blocks[3] != null)
			Blocks[3].renderer.material.color = color_3;
		if (Blocks[4] != null)
			Blocks[4].renderer.material.color = color_3;

		scoreTxt.text = scoreNumber.ToString();
	}
}
