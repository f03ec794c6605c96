/*
 * Fades the pause screen in while the shared pause flag is set and restores everything once play
 * resumes without a game over. appearTime is static and GameControllerScript reads it to time its
 * music cross-fade, so both fades have the same length.
 */
using UnityEngine;

public class PauseScript : GameControllerScript {

	public GUITexture Background;
	public GUITexture PauseText;
	public GUITexture ResumeBtn;
	public GUITexture MenuBtn;
	public GUITexture PauseBtn;
	public Color colorVisible;
	public Color colorInvisible;
	public Color color_1;
	public Color color_2;

	public GUITexture Instructions;
	public GUIText Score;

	private float Timer ;

	public static float appearTime ;

	public GameObject player;
	
	public override void Start () {
		appearTime = 2;

		Background.color = colorInvisible;
		PauseText.color = colorInvisible;
		ResumeBtn.color = colorInvisible;
		MenuBtn.color = colorInvisible;
	}
	
	public override void Update () {

		if (isPaused){
			PauseScreenShow();
		}

		if (! isPaused && ! isGameOver)
			PauseScreenHide();
	}

	private void PauseScreenShow(){
		Background.enabled = true;
		ResumeBtn.enabled = true;
		MenuBtn.enabled = true;
		PauseText.enabled = true;

		Timer += Time.deltaTime;

		// Over appearTime seconds the panel goes from invisible to visible, while the blocks,
		// player and HUD go from twice the visible colour to twice the invisible one. Instructions
		// uses half of that, which matches the resting value set on hide.
		color_1 = Color.Lerp(colorInvisible,colorVisible,Timer/appearTime);
		color_2 = Color.Lerp(colorVisible*2,colorInvisible* 2,Timer/appearTime);

		Background.color = color_1;
		PauseText.color = color_1;
		ResumeBtn.color = color_1;
		MenuBtn.color = color_1;

		if (Blocks[0] != null)
			Blocks[0].renderer.material.color = color_2;
		if (Blocks[1] != null)
			Blocks[1].renderer.material.color = color_2;
		if (Blocks[2] != null)
			Blocks[2].renderer.material.color = color_2;
		if (Blocks[3] != null)
			Blocks[3].renderer.material.color = color_2;
		if (Blocks[4] != null)
			Blocks[4].renderer.material.color = color_2;

		player.renderer.material.color = color_2;

		Instructions.color = color_2/2;
		Score.color = color_2;
		PauseBtn.color = color_2;
	}

	private void PauseScreenHide(){
		// Checking Background.enabled makes this reset run once per resume rather than every
		// frame. Zeroing Timer makes the next pause fade from the start.
		if (Background.enabled){
			Background.enabled = false;
			ResumeBtn.enabled = false;
			MenuBtn.enabled = false;
			PauseText.enabled = false;

			Background.color = colorInvisible;
			PauseText.color = colorInvisible;
			ResumeBtn.color = colorInvisible;
			MenuBtn.color = colorInvisible;

			if (Blocks[0] != null)
				Blocks[0].renderer.material.color = colorVisible*2;
			if (Blocks[1] != null)
				Blocks[1].renderer.material.color = colorVisible*2;
			if (Blocks[2] != null)
				Blocks[2].renderer.material.color = colorVisible*2;
			if (Blocks[3] != null)
				Blocks[3].renderer.material.color = colorVisible*2;
			if (Blocks[4] != null)
				Blocks[4].renderer.material.color = colorVisible*2;

			player.renderer.material.color = colorVisible*2;

			Instructions.color = colorVisible;
			Score.color = colorVisible*2;
			PauseBtn.color = colorVisible*2;

			Timer = 0;
		}
	}
}
