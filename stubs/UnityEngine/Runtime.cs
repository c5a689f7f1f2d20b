// Stand-in for the Unity engine, which cannot be had here: time, screen, input, the application,
// PlayerPrefs, Resources, downloads and the yield instructions of coroutines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>Frames of 1/60 s; real time runs on while the time scale is 0.</summary>
	public static class Time
	{
		internal const float FrameLength = 1f / 60f;
		private static float scale = 1f;

		public static float timeScale { get { return scale; } set { scale = value; } }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		internal static float time;

		internal static void Reset ()
		{
			scale = 1f;
			deltaTime = FrameLength;
			realtimeSinceStartup = 0f;
			time = 0f;
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 800;
	}

	public static class Application
	{
		internal static bool quitting;

		/// <summary>The folder that the game's files are installed in.</summary>
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd ('/', '\\'); } }

		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }

		/// <summary>The run ends after this frame.</summary>
		public static void Quit ()
		{
			Console.WriteLine ("Quit");
			quitting = true;
		}
	}

	/// <summary>
	/// Settings kept in a plain text file that outlives the run: the path in PLAYERPREFS_FILE, else
	/// playerprefs.txt in the working directory. A line a key: name, type (int or float), value.
	/// </summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, string[]> entries;

		private static string FilePath
		{
			get { return Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "playerprefs.txt"; }
		}

		private static Dictionary<string, string[]> Entries
		{
			get
			{
				if (entries == null)
				{
					entries = new Dictionary<string, string[]> ();
					if (File.Exists (FilePath))
					{
						foreach (string line in File.ReadAllLines (FilePath))
						{
							string[] parts = line.Split ('\t');
							if (parts.Length == 3) { entries[parts[0]] = new[] { parts[1], parts[2] }; }
						}
					}
				}
				return entries;
			}
		}

		internal static void Reload () { entries = null; }

		public static bool HasKey (string key) { return Entries.ContainsKey (key); }

		public static int GetInt (string key)
		{
			return Entries.TryGetValue (key, out string[] entry) && entry[0] == "int" ? int.Parse (entry[1], CultureInfo.InvariantCulture) : 0;
		}

		public static float GetFloat (string key)
		{
			return Entries.TryGetValue (key, out string[] entry) && entry[0] == "float" ? float.Parse (entry[1], CultureInfo.InvariantCulture) : 0f;
		}

		public static void SetInt (string key, int value) { Set (key, "int", value.ToString (CultureInfo.InvariantCulture)); }

		public static void SetFloat (string key, float value) { Set (key, "float", value.ToString ("R", CultureInfo.InvariantCulture)); }

		public static void DeleteAll ()
		{
			Entries.Clear ();
			Save ();
		}

		private static void Set (string key, string type, string value)
		{
			Entries[key] = new[] { type, value };
			Save ();
		}

		private static void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string[]> entry in Entries) { lines.Add (entry.Key + "\t" + entry.Value[0] + "\t" + entry.Value[1]); }
			File.WriteAllLines (FilePath, lines);
		}
	}

	/// <summary>Assets by path; the start registers them, as Unity's build would.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static Object Load (string path) { return assets.TryGetValue (path, out Object asset) ? asset : null; }

		/// <summary>Makes the object (with its children) an asset: out of the scene, never awakened.</summary>
		public static void Register (string path, GameObject asset)
		{
			assets[path] = asset;
			Scene.MakeAsset (asset);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase { get; internal set; }
		public Vector2 position { get; internal set; }
		public Vector2 deltaPosition { get; internal set; }
		public int tapCount { get; internal set; }
	}

	/// <summary>Input as the player sets it for each frame.</summary>
	public static class Input
	{
		internal static Vector3 mouse;
		internal static bool mouseHeld, mouseHeldBefore;
		internal static readonly HashSet<string> keysDown = new HashSet<string> ();
		internal static readonly List<Touch> touches = new List<Touch> ();

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseHeld && !mouseHeldBefore; }
		public static bool GetMouseButton (int button) { return button == 0 && mouseHeld; }
		public static bool GetKeyDown (string name) { return keysDown.Contains (name); }
		public static bool anyKeyDown { get { return keysDown.Count > 0 || GetMouseButtonDown (0); } }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches[index]; }
	}

	/// <summary>Resumes a coroutine after that many seconds of scaled time.</summary>
	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate { }

	/// <summary>A download: file:// from disk, http(s) by HttpClient.</summary>
	public class WWW
	{
		private static readonly HttpClient client = new HttpClient ();
		private readonly string url;
		private readonly Task<string> download;

		public WWW (string url)
		{
			this.url = url;
			try
			{
				download = url.StartsWith ("file://", StringComparison.Ordinal)
					? Task.FromResult (File.ReadAllText (new Uri (url).LocalPath))
					: client.GetStringAsync (url);
			}
			catch (Exception failure)
			{
				download = Task.FromException<string> (failure);
			}
		}

		public bool isDone { get { return download.IsCompleted; } }

		public string error
		{
			get { return download.IsFaulted ? download.Exception.InnerException.Message : null; }
		}

		public string text { get { return download.IsCompletedSuccessfully ? download.Result : string.Empty; } }

		public Texture2D texture { get { return new Texture2D (1, 1) { name = url }; } }
	}
}
