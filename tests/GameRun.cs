using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The game as the start runs it: the scene that GameScene builds, loaded by the player, on a
/// PlayerPrefs file of its own; commands go in as the player's lines and what it prints comes out.
/// </summary>
public sealed class GameRun
{
	private readonly StringWriter output = new StringWriter ();
	public readonly string PrefsFile;

	public GameRun (string[] args = null, Action beforeLoad = null, string prefsFile = null)
	{
		PrefsFile = prefsFile ?? Path.Combine (Path.GetTempPath (), "prefs-" + Guid.NewGuid () + ".txt");
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", PrefsFile);
		Console.SetOut (output);
		Player.Start (args ?? new string[0], () => { GameScene.Build (); beforeLoad?.Invoke (); });
	}

	/// <summary>All that the run has printed.</summary>
	public string Output { get { return output.ToString (); } }

	/// <summary>Runs the commands and returns what they printed.</summary>
	public string Do (params string[] commands)
	{
		int start = output.GetStringBuilder ().Length;
		foreach (string command in commands) { Player.Do (command); }
		return output.ToString ().Substring (start);
	}

	public List<string> Screen ()
	{
		return Do ("screen").Split ('\n', StringSplitOptions.RemoveEmptyEntries).ToList ();
	}

	/// <summary>The words of the element's `screen` line (x y width height alpha A texture T), or null when not shown.</summary>
	public string[] Element (string name)
	{
		string line = Screen ().FirstOrDefault (l => l.StartsWith ("GUITexture " + name + " ", StringComparison.Ordinal));
		return line?.Split (' ').Skip (2).ToArray ();
	}

	public bool Shows (string name) { return Element (name) != null; }

	public string Text (string name)
	{
		string line = Screen ().FirstOrDefault (l => l.StartsWith ("TextMesh CubistryGame." + name + " ", StringComparison.Ordinal));
		return line?.Split ('"')[1];
	}

	/// <summary>The cubes in sight: name and screen point of each.</summary>
	public List<(string name, string point)> Cubes ()
	{
		return Screen ().Where (l => l.StartsWith ("Renderer ", StringComparison.Ordinal))
			.Select (l => l.Split (' ')).Select (w => (w[1], w[2] + " " + w[3])).ToList ();
	}

	public void SkipToTitle () { Do ("key space", "wait 0.5", "key space", "wait 0.2"); }

	/// <summary>From the start to a mode's game in play, closing the tutorial if it opens.</summary>
	public void Play (string modeButton)
	{
		SkipToTitle ();
		Do ("click SplashScreen.PlayButtonGUITexture", "wait 0.2", "click ChooseModeScreen." + modeButton, "wait 3");
		if (Shows ("ControlsScreen.PlayButtonGUITexture")) { Do ("click ControlsScreen.PlayButtonGUITexture", "wait 0.2"); }
	}

	/// <summary>Picks two cubes of one type in sight, by click (or tap); false when no pair is in sight.</summary>
	public bool PickPair (string how = "click")
	{
		var pair = Cubes ().GroupBy (c => c.name).FirstOrDefault (g => g.Count () >= 2);
		if (pair == null) { return false; }
		Do (how + " " + pair.First ().point, how + " " + pair.Skip (1).First ().point);
		return true;
	}

	/// <summary>A point whose ray meets this cube first, or null when the cube is out of sight.</summary>
	public static string PointOn (Cube cube)
	{
		Camera camera = Camera.main;
		Vector3 centre = camera.WorldToScreenPoint (cube.transform.position);
		for (int dx = -16; dx <= 16; dx += 8)
		{
			for (int dy = -16; dy <= 16; dy += 8)
			{
				Vector3 point = new Vector3 (centre.x + dx, centre.y + dy, 0f);
				if (Physics.Raycast (camera.ScreenPointToRay (point), out RaycastHit hit, 100f) && hit.collider.gameObject == cube.gameObject)
				{
					return point.x + " " + point.y;
				}
			}
		}
		return null;
	}

	/// <summary>Clicks two cubes of one type among these, both in sight; false when there are none.</summary>
	public bool PopPair (IEnumerable<Cube> cubes)
	{
		foreach (var type in cubes.Where (c => c != null && c.enabled).GroupBy (c => c.CubeTypeNum))
		{
			List<string> points = type.Select (PointOn).Where (p => p != null).Take (2).ToList ();
			if (points.Count == 2)
			{
				Do ("click " + points[0], "click " + points[1]);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Pops the given cubes (every cube of the board by default): a pair from the screen's list,
	/// else a pair in sight at all, else the board turns.
	/// </summary>
	public void ClearBoard (Cube[] cubes = null)
	{
		Func<Cube[]> board = () => cubes ?? CubistryGame.Instance.SpawnedCubes;
		Func<int> left = () => board ().Count (c => c != null && c.enabled);
		for (int tries = 0; tries < 300 && left () > 0; tries++)
		{
			int before = left ();
			PickPair ();
			if (left () == before && !PopPair (board ())) { Do ("drag 200 400 150 60"); }
		}
	}
}
