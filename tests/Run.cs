using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

// The engine's state is static, as in Unity: one game at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, on a PlayerPrefs file of its own.
static class Run {
	public static void Started(params (string key, int value)[] prefs) {
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
		foreach (var (key, value) in prefs)
			PlayerPrefs.SetInt(key, value);
		Player.Start();
		Player.Wait(2 * Player.Step);
	}

	// Past the intro.
	public static void InMenu(params (string key, int value)[] prefs) {
		Started(prefs);
		Player.Wait(5.5f);
	}

	public static void Playing(params (string key, int value)[] prefs) {
		InMenu(prefs);
		Player.Tap(240, 496);
		Player.Wait(Player.Step);
	}

	// Taps the quarter of a plank type: 1 top-left, 2 top-right, 3 bottom-right, 4 bottom-left.
	public static void TapQuarter(int type) => Player.Tap(type == 1 || type == 4 ? 120 : 360, type <= 2 ? 600 : 200);

	public static void TapRight() => TapQuarter(GameControllerScript.CombinationLog[0]);

	public static void TapWrong() => TapQuarter(GameControllerScript.CombinationLog[0] % 4 + 1);

	// Scores by jumping onto each new plank as it comes.
	public static void Score(int jumps) {
		for (int i = 0; i < jumps; i++) {
			Player.Wait(3.1f);
			TapRight();
		}
	}

	// Scores, then taps wrong and waits for the game over.
	public static void GameOver(int jumps) {
		Score(jumps);
		Player.Wait(3.1f);
		TapWrong();
		UntilGameOver();
	}

	public static void UntilGameOver() {
		while (!GameControllerScript.isGameOver)
			Player.Wait(Player.Step);
	}

	public static Transform Object(string name) => GameObject.Find(name).transform;

	public static GUITexture Gui(string name) => GameObject.Find(name).guiTexture;

	public static string Text(string name) => GameObject.Find(name).guiText.text;
}
