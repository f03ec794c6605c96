using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void FirstStartSeedsOnlyMissingPrefsThenLoadsTheMenu() {
		Run.Started(("bestScore_1", 7), ("MusicEnabled", 0));

		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(new[] { 7, 0, 0, 1, 0, 1 }, new[] { "bestScore_1", "bestScore_2", "bestScore_3", "soundFXenabled", "MusicEnabled", "ParticlesEnabled" }.Select(PlayerPrefs.GetInt));
	}

	// Unity attaches a script to an object only from the file of the script's name.
	[Fact]
	public void EachScriptSitsInAFileOfItsName() {
		var files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "../../../../src/Assets"), "*.cs", SearchOption.AllDirectories).Select(Path.GetFileNameWithoutExtension);

		Assert.Empty(typeof(StartingScript).Assembly.GetTypes().Where(type => type.IsSubclassOf(typeof(MonoBehaviour))).Select(type => type.Name).Except(files));
	}

	[Fact]
	public void IntroFadesInMovesTheTitleUpAndIgnoresButtonsUntilTheMenuShows() {
		Run.Started();
		Player.Wait(1.5f);
		Player.Tap(240, 496);

		Assert.Equal(1, Application.loadedLevel);
		Assert.InRange(Run.Gui("Title").color.a, 0.4f, 0.7f);
		Assert.False(GameObject.Find("Particle System").particleSystem.enableEmission);

		Player.Wait(5);

		Assert.Equal(0.91f, Run.Object("Title").position.y, 2);
		Assert.True(GameObject.Find("Particle System").particleSystem.enableEmission);
		Assert.Equal(0.5f, Run.Gui("PlayBtn").color.a, 2);
	}

	[Fact]
	public void HighscoresSlideInCountUpToTheStoredScoresAndATapAnywhereGoesBack() {
		Run.InMenu(("bestScore_1", 9), ("bestScore_2", 5), ("bestScore_3", 2));
		Player.Tap(240, 400);
		Player.Wait(1.5f);

		Assert.InRange(int.Parse(Run.Text("Highscore_1")), 1, 8);

		Player.Wait(1);

		Assert.Equal(0, Run.Object("HighscoresScreen").position.x, 2);
		Assert.Equal(new[] { "9", "5", "2" }, new[] { Run.Text("Highscore_1"), Run.Text("Highscore_2"), Run.Text("Highscore_3") });

		Player.Tap(30, 30);
		Player.Wait(2);

		Assert.Equal(0, Run.Object("MenuScreen").position.x, 2);
		Assert.Equal(1, Run.Object("HighscoresScreen").position.x, 2);
	}

	[Fact]
	public void CreditsSlideInAndATapAnywhereGoesBack() {
		Run.InMenu();
		Player.Tap(240, 304);
		Player.Wait(2);

		Assert.Equal(0, Run.Object("CreditsScreen").position.x, 2);
		Assert.Equal(1, Run.Object("MenuScreen").position.x, 2);

		Player.Tap(450, 780);
		Player.Wait(2);

		Assert.Equal(-1, Run.Object("CreditsScreen").position.x, 2);
		Assert.Equal(0, Run.Object("MenuScreen").position.x, 2);
	}

	[Fact]
	public void SettingsButtonsFlipTheirPrefsIconsMusicAndParticlesAndANewRunKeepsThem() {
		Run.InMenu();
		Player.Tap(96, 160);
		Player.Tap(240, 160);
		Player.Tap(384, 160);
		Player.Wait(Player.Step);

		Assert.Equal(new[] { 0, 0, 0 }, new[] { "soundFXenabled", "MusicEnabled", "ParticlesEnabled" }.Select(PlayerPrefs.GetInt));
		Assert.False(GameObject.Find("Music").audio.isPlaying);
		Assert.False(GameObject.Find("Particle System").particleSystem.enableEmission);

		Player.Tap(240, 160);
		Player.Wait(Player.Step);

		Assert.True(GameObject.Find("Music").audio.isPlaying);

		Player.Start();
		Player.Wait(6);

		Assert.False(GameObject.Find("Particle System").particleSystem.enableEmission);
		Assert.True(Run.Gui("soundFXenabled_false").enabled);
		Assert.False(Run.Gui("soundFXenabled_true").enabled);
		Assert.True(Run.Gui("MusicEnabled_true").enabled);
	}

	[Fact]
	public void BackgroundsScrollDownAndTheOneThatLeftTheScreenGoesBackOnTop() {
		Run.InMenu();
		Player.Wait(7);

		Assert.True(Run.Object("Background_1").position.y > Run.Object("Background_2").position.y);

		Player.Tap(240, 496);
		Player.Wait(24);

		Assert.True(Run.Object("Background_1").position.y > Run.Object("Background_2").position.y);
		Assert.InRange(Run.Object("Background_2").position.y, -12, 0);
	}

	[Fact]
	public void TextsScaleWithTheScreenHeightAndTexturesKeepTheirRatio() {
		Screen.width = 600;
		Screen.height = 1600;
		try {
			Run.Started();

			Assert.Equal(64, GameObject.Find("Highscore_1").guiText.fontSize);
			var title = Run.Object("Title").localScale;
			Assert.Equal(512f / 128, title.x * Screen.width / (title.y * Screen.height), 3);
		}
		finally {
			Screen.width = 480;
			Screen.height = 800;
		}
	}
}
