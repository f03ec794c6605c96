// The scenes of the game, built in code and wired as the Unity editor would. Art is a blank placeholder: a name and a size.
// GUI elements sit in viewport units (0..1 of the screen); the world spans about -6..6 in y, planks spawn at y 9.
using UnityEngine;

namespace Example {
	/// <summary>
	/// Builds each level's objects in code. Level code calls these methods through Player's table.
	/// Each object lands in the scene list as soon as Make creates it.
	/// </summary>
	public static class Scenes {
		/// <summary>
		/// The two colours differ only in alpha, 0.5 against 0. Visible equals the default colour
		/// that GUIElement starts with.
		/// </summary>
		static readonly Color Visible = new Color(0.5f, 0.5f, 0.5f, 0.5f), Invisible = new Color(0.5f, 0.5f, 0.5f, 0);

		public static void Start() => Make("Starting").AddComponent<StartingScript>();

		public static void MainMenu() {
			// The three screens sit one viewport width apart at x 0, 1 and -1. A child at local x
			// 0.5 under HighscoresScreen lies at world x 1.5, outside the 0..1 viewport. HitTest
			// compares taps against that world position, so a tap can never reach it there.
			Transform menu = Make("MenuScreen").transform, highscores = Make("HighscoresScreen", 1).transform, credits = Make("CreditsScreen", -1).transform;
			Make("Particle System").AddComponent<ParticleSystem>();
			Audio("Music");
			Audio("Click");
			Gui("HeadphonesRecommended", 0.5f, 0.81f, 0.6f, 0.05f);

			var controller = Make("MainMenuController").AddComponent<MainMenuControllerScript>();
			controller.colorVisible = Visible;
			controller.colorInvisible = Invisible;
			// Passing a texture stops Gui from deriving one from the size. Without it, the title
			// would get 384 x 160 instead of 512 x 128.
			controller.title = Gui("Title", 0.5f, 0.91f, 0.8f, 0.2f, texture: new Texture { name = "Title", width = 512, height = 128 });
			controller.title.gameObject.AddComponent<GUITextureAspectRatio>();
			controller.MenuScreenTransform = menu;
			controller.HighscoresScreenTransform = highscores;
			controller.CreditsScreenTransform = credits;
			// Each true/false indicator pair shares one spot, 0.08 below its button. Both
			// indicators of a pair are created enabled.
			controller.MenuComponents = new[] {
				Button(ButtonsScript.ButtonType.playBtn, "PlayBtn", 0.5f, 0.62f, 0.5f, menu),
				Button(ButtonsScript.ButtonType.highscoresBtn, "HighscoresBtn", 0.5f, 0.5f, 0.5f, menu),
				Button(ButtonsScript.ButtonType.creditsBtn, "CreditsBtn", 0.5f, 0.38f, 0.5f, menu),
				Button(ButtonsScript.ButtonType.sound, "SoundBtn", 0.2f, 0.2f, 0.2f, menu),
				Button(ButtonsScript.ButtonType.music, "MusicBtn", 0.5f, 0.2f, 0.2f, menu),
				Button(ButtonsScript.ButtonType.particles, "ParticlesBtn", 0.8f, 0.2f, 0.2f, menu),
				Gui("soundFXenabled_true", 0.2f, 0.12f, 0.1f, 0.05f, menu),
				Gui("soundFXenabled_false", 0.2f, 0.12f, 0.1f, 0.05f, menu),
				Gui("MusicEnabled_true", 0.5f, 0.12f, 0.1f, 0.05f, menu),
				Gui("MusicEnabled_false", 0.5f, 0.12f, 0.1f, 0.05f, menu),
				Gui("ParticlesEnabled_true", 0.8f, 0.12f, 0.1f, 0.05f, menu),
				Gui("ParticlesEnabled_false", 0.8f, 0.12f, 0.1f, 0.05f, menu)
			};
			controller.HighscoresComponents_Textures = new[] { Gui("HighscoresTitle", 0.5f, 0.8f, 0.6f, 0.1f, highscores) };
			// Each assignment both fills a controller field and yields the same GUIText for the
			// array. The field and the array entry are therefore one object.
			controller.HighscoresComponents_Text = new[] {
				controller.highscore_1_text = Text("Highscore_1", 0.5f, 0.6f, highscores),
				controller.highscore_2_text = Text("Highscore_2", 0.5f, 0.5f, highscores),
				controller.highscore_3_text = Text("Highscore_3", 0.5f, 0.4f, highscores)
			};
			controller.CreditsComponents = new[] { Gui("CreditsText", 0.5f, 0.5f, 0.8f, 0.6f, credits) };

			Scroll(Make("MenuBackground").AddComponent<MenuBackgroundScript>());
		}

		public static void Game() {
			Make("BlockHolder");
			foreach (var name in new[] { "Music", "Music_pause", "Click", "Pause", "Falling", "Jumping" })
				Audio(name);
			// Both particle systems start without emission. The menu's particle system is left at
			// the component's default.
			Make("ParticleSystem_1").AddComponent<ParticleSystem>().enableEmission = false;
			Make("ParticleSystem_2").AddComponent<ParticleSystem>().enableEmission = false;
			// At y 2, the player starts above the world's centre.
			var player = Make("Player", 0, 2);
			Art(player, "Player");
			var score = Text("Score", 0.5f, 0.93f);
			var instructions = Gui("Instructions", 0.5f, 0.06f, 0.9f, 0.08f);
			instructions.gameObject.AddComponent<GUITextureAspectRatio>();
			// Of the in-game buttons, only the pause button starts enabled.
			var pause = InGameButton(InGameButtonScript.ButtonType.pauseBtn, "PauseBtn", 0.9f, 0.95f, 0.12f, true);
			var menu = InGameButton(InGameButtonScript.ButtonType.menuBtn, "MenuBtn", 0.5f, 0.4f, 0.5f, false);

			var controller = Make("GameController").AddComponent<GameControllerScript>();
			controller.scoreText = score;
			// The planks are prefabs, kept out of the scene, so Look does not list them. Only
			// their clones appear.
			controller.B1 = Plank("B1");
			controller.B2 = Plank("B2");
			controller.B3 = Plank("B3");
			controller.B4 = Plank("B4");

			Make("TouchController").AddComponent<TouchController>().pauseBtm = pause;

			var pauseScreen = Make("PauseScreen").AddComponent<PauseScript>();
			// Both overlays share the same menu button, pause button, instructions, score and
			// player objects.
			Overlay(pauseScreen, "PauseBackground", menu, pause, instructions, score, player);
			pauseScreen.PauseText = Gui("PauseText", 0.5f, 0.75f, 0.6f, 0.1f, enabled: false);
			pauseScreen.ResumeBtn = InGameButton(InGameButtonScript.ButtonType.resumeBtn, "ResumeBtn", 0.5f, 0.6f, 0.5f, false);

			var gameOverScreen = Make("GameOverScreen").AddComponent<GameOverScript>();
			Overlay(gameOverScreen, "GameOverBackground", menu, pause, instructions, score, player);
			gameOverScreen.GameOverText = Gui("GameOverText", 0.5f, 0.8f, 0.6f, 0.1f, enabled: false);
			gameOverScreen.Line = Gui("Line", 0.5f, 0.74f, 0.6f, 0.01f, enabled: false);
			gameOverScreen.scoreTxt = Text("FinalScore", 0.5f, 0.68f, enabled: false);
			gameOverScreen.AgainBtn = InGameButton(InGameButtonScript.ButtonType.restartBtn, "AgainBtn", 0.5f, 0.5f, 0.5f, false);

			Scroll(Make("Background").AddComponent<BackgroundScript>());
		}

		// A plank: its child, the player's holder, sits at the inner, lower tip, so that a player who stays on it
		// falls below y -6 before the plank is destroyed at the bottom.
		static GameObject Plank(string name) {
			var plank = GameObject.Prefab(name);
			Art(plank, name);
			var script = plank.AddComponent<BlockScript>();
			script.colorVisible = new Color(1, 1, 1, 1);
			script.colorInvisible = new Color(1, 1, 1, 0);
			// This offset is local to the plank, because Make sets it after the parent.
			Make("PlayerHolder", 10, 0, plank.transform);
			return plank;
		}

		// The fields that the pause and game over screens share.
		static void Overlay(dynamic screen, string background, GUITexture menu, GUITexture pause, GUITexture instructions, GUIText score, GameObject player) {
			screen.Background = Gui(background, 0.5f, 0.5f, 1, 1, enabled: false);
			screen.MenuBtn = menu;
			screen.PauseBtn = pause;
			screen.colorVisible = Visible;
			screen.colorInvisible = Invisible;
			screen.Instructions = instructions;
			screen.Score = score;
			screen.player = player;
		}

		// Two backgrounds, one above the other, each with its top and bottom anchors.
		static void Scroll(dynamic script) {
			// With anchors at ±6, Background_1 spans y -6..6 and Background_2 spans 6..18. The two
			// meet at y 6.
			Transform first = Background("Background_1", 0), second = Background("Background_2", 12);
			script.Backgrounds = new[] { first, second };
			// Child 0 is AnchorUp only because Background creates it before AnchorDown. Setting
			// the parent appends to the children list, so swapping those two calls swaps the
			// anchors.
			script.AnchorUp_1 = first.GetChild(0);
			script.AnchorDown_1 = first.GetChild(1);
			script.AnchorUp_2 = second.GetChild(0);
			script.AnchorDown_2 = second.GetChild(1);
		}

		static Transform Background(string name, float y) {
			var background = Make(name, 0, y);
			Art(background, "Background");
			Make("AnchorUp", 0, 6, background.transform);
			Make("AnchorDown", 0, -6, background.transform);
			return background.transform;
		}

		static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null) {
			var obj = new GameObject(name);
			// The parent is set first, and the parent setter keeps the new object's world origin.
			// The next line then overwrites the local position, so x and y are always relative to
			// the parent. In the other order, AnchorUp under Background_2 (y 12) would stay at
			// world y 6 and get local y -6, instead of world y 18.
			obj.transform.parent = parent;
			obj.transform.localPosition = new Vector3(x, y, 0);
			return obj;
		}

		/// <summary>
		/// Look reports this material name as the object's art.
		/// </summary>
		static void Art(GameObject obj, string name) => obj.AddComponent<Renderer>().material.name = name;

		/// <summary>
		/// The source stays silent until something calls Play, so Look does not list it as playing.
		/// </summary>
		static void Audio(string name) => Make(name).AddComponent<AudioSource>();

		// Sizes in viewport units; the art is drawn for a 480 x 800 screen.
		static GUITexture Gui(string name, float x, float y, float width, float height, Transform parent = null, bool enabled = true, Texture texture = null) {
			var obj = Make(name, x, y, parent);
			// The scale is the element's size: HitTest accepts a tap within half of it on each
			// side of the centre.
			obj.transform.localScale = new Vector3(width, height, 1);
			var gui = obj.AddComponent<GUITexture>();
			// The cast truncates. For example, width 0.5 and height 0.05 give a 240 x 40 texture.
			gui.texture = texture ?? new Texture { name = name, width = (int)(width * 480), height = (int)(height * 800) };
			gui.enabled = enabled;
			return gui;
		}

		static GUIText Text(string name, float x, float y, Transform parent = null, bool enabled = true) {
			var obj = Make(name, x, y, parent);
			var scale = obj.AddComponent<GUITextAutoScale>();
			scale.originalScreenHeight = 800;
			scale.originalFontSize = 32;
			var text = obj.AddComponent<GUIText>();
			text.enabled = enabled;
			return text;
		}

		static GUITexture Button(ButtonsScript.ButtonType type, string name, float x, float y, float width, Transform menu) {
			// Menu buttons are 0.08 of the screen high, and in-game buttons are 0.06.
			var button = Gui(name, x, y, width, 0.08f, menu);
			button.gameObject.AddComponent<ButtonsScript>().buttonType = type;
			return button;
		}

		static GUITexture InGameButton(InGameButtonScript.ButtonType type, string name, float x, float y, float width, bool enabled) {
			var button = Gui(name, x, y, width, 0.06f, enabled: enabled);
			button.gameObject.AddComponent<InGameButtonScript>().buttonType = type;
			return button;
		}
	}
}
