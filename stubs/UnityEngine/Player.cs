// Stand-in for the Unity engine, which cannot be had here: the player, the host's part. It loads
// the scene that the start builds and runs the player's commands, one a line: wait, click, tap,
// drag, swipe, key and screen. The screen is the `screen` command's listing; the speaker and the
// browser are lines on standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Player
	{
		private const int GestureFrames = 10;

		public static bool HasQuit { get { return Application.quitting; } }

		/// <summary>
		/// A fresh engine (1280×800 unless the arguments give Unity's -screen-width W
		/// -screen-height H), then the scene as the start builds it, then the scene load.
		/// </summary>
		public static void Start (string[] args, Action buildScene)
		{
			Scene.Clear ();
			Time.Reset ();
			PlayerPrefs.Reload ();
			Application.quitting = false;
			Input.mouse = new Vector3 ();
			Input.mouseHeld = Input.mouseHeldBefore = false;
			Input.keysDown.Clear ();
			Input.touches.Clear ();
			Screen.width = 1280;
			Screen.height = 800;
			for (int i = 0; i + 1 < args.Length; i++)
			{
				if (args[i] == "-screen-width") { Screen.width = int.Parse (args[i + 1], CultureInfo.InvariantCulture); }
				if (args[i] == "-screen-height") { Screen.height = int.Parse (args[i + 1], CultureInfo.InvariantCulture); }
			}
			buildScene ();
			Scene.Load ();
		}

		/// <summary>Runs the commands until the end of the input or until the game quits.</summary>
		public static void Run (TextReader commands)
		{
			string line;
			while (!HasQuit && (line = commands.ReadLine ()) != null) { Do (line); }
		}

		public static void Do (string line)
		{
			string[] words = line.Trim ().Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith ("#", StringComparison.Ordinal)) { return; }
			float[] numbers = new float[words.Length - 1];
			bool numeric = true;
			for (int i = 1; i < words.Length; i++)
			{
				numeric &= float.TryParse (words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i - 1]);
			}
			string shape = words[0] + (numeric ? " " + numbers.Length : words.Length == 2 ? " name" : " ?");
			switch (shape)
			{
				case "wait 1":
					// Frames here last a fixed 1/60 s, unlike Unity's, whose length varies with
					// the machine, so wait 0.5 runs exactly 30 frames and wait 0.01 rounds 0.6 up
					// to one frame.
					for (int i = (int)Math.Round (numbers[0] * 60f); i > 0; i--) { Frame (); }
					break;
				case "click 2": Click (new Vector3 (numbers[0], numbers[1], 0f)); break;
				case "tap 2": Tap (new Vector2 (numbers[0], numbers[1])); break;
				case "click name":
				case "tap name":
					GUITexture element = Scene.Topmost (null, words[1]);
					if (element == null) { Console.WriteLine ("No active GUITexture named " + words[1]); break; }
					Rect rect = element.ScreenRect;
					Vector2 centre = new Vector2 (rect.x + rect.width / 2f, rect.y + rect.height / 2f);
					if (words[0] == "click") { Click (centre); } else { Tap (centre); }
					break;
				case "drag 4": Drag (numbers); break;
				case "swipe 4": Swipe (numbers); break;
				case "key name":
					Input.keysDown.Add (words[1]);
					Frame ();
					break;
				case "screen 0": PrintScreen (); break;
				default: Console.WriteLine ("Bad command: " + line.Trim ()); break;
			}
		}

		private static void Frame ()
		{
			if (HasQuit) { return; }
			Scene.Frame ();
			Input.keysDown.Clear ();
			Input.mouseHeldBefore = Input.mouseHeld;
		}

		private static void Click (Vector3 at)
		{
			Input.mouse = at;
			Frame ();
			Input.mouseHeld = true;
			Frame ();
			Input.mouseHeld = false;
			Frame ();
		}

		private static void Drag (float[] numbers)
		{
			Input.mouse = new Vector3 (numbers[0], numbers[1], 0f);
			Frame ();
			Input.mouseHeld = true;
			Frame ();
			for (int i = 0; i < GestureFrames; i++)
			{
				Input.mouse = Input.mouse + new Vector3 (numbers[2] / GestureFrames, numbers[3] / GestureFrames, 0f);
				Frame ();
			}
			Input.mouseHeld = false;
			Frame ();
		}

		private static void Touch (TouchPhase phase, Vector2 position, Vector2 delta)
		{
			Input.touches.Clear ();
			// Every touch reports a tapCount of 1, even for taps in quick succession, where Unity
			// counts them up.
			Input.touches.Add (new Touch { phase = phase, position = position, deltaPosition = delta, tapCount = 1 });
			Frame ();
			Input.touches.Clear ();
		}

		private static void Tap (Vector2 at)
		{
			Touch (TouchPhase.Began, at, new Vector2 ());
			Touch (TouchPhase.Ended, at, new Vector2 ());
		}

		private static void Swipe (float[] numbers)
		{
			Vector2 at = new Vector2 (numbers[0], numbers[1]);
			Vector2 step = new Vector2 (numbers[2] / GestureFrames, numbers[3] / GestureFrames);
			Touch (TouchPhase.Began, at, new Vector2 ());
			for (int i = 0; i < GestureFrames; i++)
			{
				at = new Vector2 (at.x + step.x, at.y + step.y);
				Touch (TouchPhase.Moved, at, step);
			}
			Touch (TouchPhase.Ended, at, new Vector2 ());
		}

		private static string Number (float value) { return value.ToString ("0.##", CultureInfo.InvariantCulture); }

		/// <summary>What the screen shows: the GUITextures, the TextMeshes and the renderers in sight.</summary>
		private static void PrintScreen ()
		{
			Console.WriteLine ("Screen " + Screen.width + " " + Screen.height + " time " + Number (Time.realtimeSinceStartup) + " timeScale " + Number (Time.timeScale));
			List<string> texts = new List<string> ();
			List<string> renderers = new List<string> ();
			Camera camera = Camera.main;
			foreach (GameObject go in Scene.objects)
			{
				if (!go.activeInHierarchy) { continue; }
				GUITexture element = go.GetComponent<GUITexture> ();
				if (element != null && element.enabled)
				{
					Rect r = element.ScreenRect;
					Console.WriteLine ("GUITexture " + go.name + " " + Number (r.x) + " " + Number (r.y) + " " + Number (r.width) + " " + Number (r.height)
						+ " alpha " + Number (element.color.a) + " texture " + (element.texture == null ? "none" : element.texture.name));
				}
				TextMesh textMesh = go.GetComponent<TextMesh> ();
				if (textMesh != null) { texts.Add ("TextMesh " + go.name + " \"" + textMesh.text + "\""); }
				Renderer renderer = go.GetComponent<Renderer> ();
				if (renderer != null && renderer.enabled && camera != null)
				{
					Transform root = go.transform;
					while (root.parent != null) { root = root.parent; }
					Vector3 point = camera.WorldToScreenPoint (go.transform.position);
					point = new Vector3 ((float)Math.Round (point.x), (float)Math.Round (point.y), point.z);
					if (point.z > 0f && point.x >= 0f && point.x <= Screen.width && point.y >= 0f && point.y <= Screen.height
						&& Physics.Raycast (camera.ScreenPointToRay (point), out RaycastHit hit, float.MaxValue) && hit.collider.transform == root)
					{
						renderers.Add ("Renderer " + root.gameObject.name + " " + Number (point.x) + " " + Number (point.y));
					}
				}
			}
			texts.ForEach (Console.WriteLine);
			renderers.ForEach (Console.WriteLine);
		}
	}
}
