using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

public class GameTests {
	[Fact]
	public void PlayLoadsTheGameWithTheSettingsApplied() {
		Run.Playing(("ParticlesEnabled", 0));

		Assert.Equal(2, Application.loadedLevel);
		Assert.True(GameObject.Find("Music").audio.isPlaying);
		Assert.False(GameObject.Find("ParticleSystem_1").particleSystem.enableEmission);

		Run.Playing();

		Assert.True(GameObject.Find("ParticleSystem_2").particleSystem.enableEmission);
	}

	[Fact]
	public void PlanksComeAlternatelyRightAndLeftWithTheLoggedTypesAndOnlyFiveAreKept() {
		Run.Playing();
		Run.Score(5);

		var planks = Application.SceneObjects().Where(obj => obj.name.StartsWith("Block_")).ToList();
		Assert.Equal(5, planks.Count);
		Assert.Equal("Block_" + (GameControllerScript.blockNumber - 1), planks.Last().name);
		foreach (var plank in planks) {
			int number = int.Parse(plank.name.Substring(6)), ahead = number - TouchController.jumpCounter;
			Assert.Equal(number % 2 == 1, plank.transform.position.x > 0);
			if (ahead > 0)
				Assert.Equal("B" + GameControllerScript.CombinationLog[ahead - 1], plank.renderer.material.name);
		}
	}

	[Fact]
	public void ARightTapJumpsOntoTheNextPlankWhichBendsThenFadesOnceLeft() {
		Run.Playing();
		Player.Wait(3.1f);
		Run.TapRight();

		Assert.True(Run.Object("Player").position.y < 0, "the jump starts where the player stood");

		Player.Wait(0.4f);

		Assert.Equal("1", Run.Text("Score"));
		Assert.Same(Run.Object("Block_1").GetChild(0), Run.Object("Player").parent);
		Assert.Equal(3, Run.Object("Block_1").position.x, 1);

		Run.Score(1);
		Player.Wait(1.2f);

		Assert.Equal("2", Run.Text("Score"));
		Assert.Same(Run.Object("Block_2").GetChild(0), Run.Object("Player").parent);
		Assert.Equal(0, GameObject.Find("Block_1").renderer.material.color.a);
	}

	[Fact]
	public void AWrongTapDropsThePlayerAndTheGameIsOverTwoSecondsLater() {
		Run.Playing();
		Player.Wait(3);
		Run.TapWrong();
		Player.Wait(0.5f);

		Assert.Equal("0", Run.Text("Score"));
		Assert.True(GameControllerScript.preGameOver);
		Assert.False(GameControllerScript.isGameOver);
		Assert.False(Run.Gui("PauseBtn").enabled);
		Assert.True(Run.Object("Player").parent == null);

		Player.Wait(1.6f);

		Assert.True(GameControllerScript.isGameOver);
	}

	[Fact]
	public void APlayerWhoNeverTapsIsCarriedOffTheBottom() {
		Run.Playing();
		Player.Wait(6.5f);

		Assert.False(GameControllerScript.isGameOver);

		Player.Wait(2);

		Assert.True(GameControllerScript.isGameOver);
		Assert.True(Run.Gui("AgainBtn").enabled);
	}

	[Fact]
	public void APlayerWhoStopsTappingOnAPlankIsCarriedOffBeforeThePlankIsDestroyed() {
		Run.Playing();
		Run.Score(1);
		Run.UntilGameOver();

		Assert.NotNull(GameObject.Find("Block_1"));
		Assert.True(Run.Object("Player").position.y < -6);
	}

	[Fact]
	public void GameOverCountsTheScoreUpAndItTakesItsPlaceAmongTheBestScores() {
		Run.Playing(("bestScore_1", 3), ("bestScore_2", 1), ("bestScore_3", 0));
		Run.GameOver(2);
		Player.Wait(2.5f);

		Assert.Equal("1", Run.Text("FinalScore"));

		Player.Wait(1);

		Assert.Equal("2", Run.Text("FinalScore"));
		Assert.Equal(new[] { 3, 2, 1 }, new[] { "bestScore_1", "bestScore_2", "bestScore_3" }.Select(PlayerPrefs.GetInt));

		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		Player.Tap(240, 320);
		Player.Wait(2 * Player.Step);
		Console.SetOut(console);
		Player.Tap(240, 400);
		Player.Wait(2.5f);

		Assert.Equal("level MainMenu loaded\n3\n2\n1\n", output.ToString().Replace("\r", ""));
		Assert.Equal("2", Run.Text("Highscore_2"));
	}

	[Theory]
	[InlineData(0, 0, 0, 1, 0, 0)]
	[InlineData(3, 2, 0, 3, 2, 1)]
	[InlineData(3, 2, 1, 3, 2, 1)]
	public void AScoreShiftsTheBestScoresBelowItOrIsLeftOut(int best1, int best2, int best3, int new1, int new2, int new3) {
		Run.Playing(("bestScore_1", best1), ("bestScore_2", best2), ("bestScore_3", best3));
		Run.GameOver(1);
		Player.Wait(Player.Step);

		Assert.Equal(new[] { new1, new2, new3 }, new[] { "bestScore_1", "bestScore_2", "bestScore_3" }.Select(PlayerPrefs.GetInt));
	}

	[Fact]
	public void PauseFreezesTheGameCrossesTheMusicAndResumeGoesOn() {
		Run.Playing();
		Player.Wait(1);
		Player.Tap(432, 760);
		float y = Run.Object("Block_1").position.y;
		Player.Wait(2.5f);

		Assert.True(GameControllerScript.isPaused);
		Assert.Equal("0", Run.Text("Score"));
		Assert.Equal(y, Run.Object("Block_1").position.y);
		Assert.True(Run.Gui("PauseBackground").enabled);
		Assert.False(GameObject.Find("Music").audio.isPlaying);
		Assert.True(GameObject.Find("Music_pause").audio.isPlaying);

		Player.Tap(240, 480);
		Player.Wait(2.5f);

		Assert.False(Run.Gui("PauseBackground").enabled);
		Assert.True(Run.Object("Block_1").position.y < y - 2);
		Assert.True(GameObject.Find("Music").audio.isPlaying);
		Assert.False(GameObject.Find("Music_pause").audio.isPlaying);

		Player.Command("background");
		Player.Wait(Player.Step);

		Assert.True(Run.Gui("ResumeBtn").enabled);
	}

	[Fact]
	public void AgainReloadsTheGameAndMenuGoesBackToTheMenu() {
		Run.Playing();
		Run.GameOver(1);
		Player.Wait(2.5f);
		Player.Tap(240, 400);
		Player.Wait(2 * Player.Step);

		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("0", Run.Text("Score"));
		Assert.Equal(2, Run.Object("Player").position.y, 1);

		Player.Wait(10);
		Player.Tap(240, 320);

		Assert.Equal(1, Application.loadedLevel);
	}
}
