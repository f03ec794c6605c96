// The Unity player's part: loads the levels in build order, runs the frame loop at a fixed step,
// feeds touches and shows the state. Commands on standard input: tap X Y, wait S, look, background.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

namespace Example {
	public static class Player {
		public const float Step = 0.02f;
		static readonly (string name, Action build)[] levels = { ("Start", Scenes.Start), ("MainMenu", Scenes.MainMenu), ("Game", Scenes.Game) };

		static Player() {
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
			foreach (var (name, build) in levels)
				Application.AddLevel(name, () => {
					Console.WriteLine("level " + name + " loaded");
					build();
				});
		}

		public static void Main() {
			Start();
			for (string line; (line = Console.ReadLine()) != null;)
				Command(line);
		}

		// Loads level 0, as the Unity player does when the app starts.
		public static void Start() {
			Application.LoadLevel(0);
			Frame();
		}

		public static void Command(string line) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			var numbers = words.Skip(1).Select(word => float.TryParse(word, out var number) ? number : float.NaN).ToArray();
			switch (words.FirstOrDefault()) {
				case "tap" when numbers.Length == 2 && !numbers.Any(float.IsNaN): Tap(numbers[0], numbers[1]); break;
				case "wait" when numbers.Length == 1 && !float.IsNaN(numbers[0]): Wait(numbers[0]); break;
				case "look" when numbers.Length == 0: Console.Write(Look()); break;
				case "background" when numbers.Length == 0: Application.SendToBackground(); break;
				case null: break;
				default: Console.WriteLine("commands: tap X Y (screen pixels, 480 x 800, y up), wait S, look, background"); break;
			}
		}

		// A touch that begins in one frame and ends in the next.
		public static void Tap(float x, float y) {
			foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Ended }) {
				Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
				Frame();
			}
			Input.touches = new Touch[0];
		}

		public static void Wait(float seconds) {
			for (int i = 0; i < Math.Round(seconds / Step); i++)
				Frame();
		}

		static void Frame() => Application.RunFrame(Step);

		// What a player sees and hears: each object with its position (GUI elements in viewport units).
		public static string Look() {
			var text = new StringBuilder("level " + levels[Application.loadedLevel].name + "\n");
			foreach (var obj in Application.SceneObjects()) {
				var position = obj.transform.position;
				text.Append($"{obj.name} ({position.x:0.00}, {position.y:0.00})");
				if (obj.guiTexture is { enabled: true } texture)
					text.Append($" shown, alpha {texture.color.a:0.00}");
				if (obj.guiText is { enabled: true } label)
					text.Append($" text \"{label.text}\", alpha {label.color.a:0.00}");
				if (obj.guiTexture is { enabled: false } || obj.guiText is { enabled: false })
					text.Append(" hidden");
				if (obj.renderer != null)
					text.Append($" art {obj.renderer.material.name}, alpha {obj.renderer.material.color.a:0.00}");
				if (obj.audio is { isPlaying: true })
					text.Append($" playing, volume {obj.audio.volume:0.00}");
				if (obj.particleSystem != null)
					text.Append(obj.particleSystem.enableEmission ? " emitting" : " not emitting");
				text.AppendLine();
			}
			return text.ToString();
		}
	}
}
