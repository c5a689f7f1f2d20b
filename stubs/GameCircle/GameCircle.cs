// Stand-in for the GameCircle leaderboard plug-in, whose service cannot be reached here: it keeps
// the scores submitted in this run, prints each call, and the overlay prints the kept scores of
// each leaderboard.
using System;
using System.Collections.Generic;

public static class GameCircle
{
	private static readonly Dictionary<string, List<long>> leaderboards = new Dictionary<string, List<long>> ();

	/// <summary>Starts a run: no scores are kept yet.</summary>
	public static void init (bool useAchievements, bool useLeaderboards, bool useWhispersync, bool showPopups)
	{
		leaderboards.Clear ();
		Console.WriteLine ("GameCircle init");
	}

	public static void submitScore (string leaderboardId, long score)
	{
		if (!leaderboards.ContainsKey (leaderboardId)) { leaderboards[leaderboardId] = new List<long> (); }
		leaderboards[leaderboardId].Add (score);
		Console.WriteLine ("GameCircle submitScore " + leaderboardId + " " + score);
	}

	public static void showLeaderboardsOverlay ()
	{
		Console.WriteLine ("GameCircle leaderboards" + (leaderboards.Count == 0 ? ": none" : ""));
		foreach (KeyValuePair<string, List<long>> leaderboard in leaderboards)
		{
			Console.WriteLine ("GameCircle leaderboard " + leaderboard.Key + " " + string.Join (" ", leaderboard.Value));
		}
	}
}
