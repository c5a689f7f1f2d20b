/*
 * Covers puzzle mode from the title onward: choosing a mode, the animated set-up, selecting and
 * popping matching cubes, scoring with a multiplier that lapses, turning the board, and the
 * record, won and stop screens. Positions come from game.Cubes(), which lists the cubes now on
 * screen by name and point, so the tests find pairs by grouping on name and not by slot. Record
 * outcomes are steered by seeding RecordPlayTime and RecordPuzzleModeScore in beforeLoad, and the
 * later asserts check both the screen shown and what ends up saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests
{
	[Fact]
	public void PlayOpensTheModeScreenWithThreeModes ()
	{
		GameRun game = new GameRun ();
		game.SkipToTitle ();
		game.Do ("click SplashScreen.PlayButtonGUITexture", "wait 0.2");
		// The first line of the screen dump reports a time scale of 0 while the mode screen is
		// open.
		Assert.Contains ("timeScale 0", game.Screen ()[0]);
		Assert.True (game.Shows ("ChooseModeScreen.PuzzleModeButtonGUITexture"));
		Assert.True (game.Shows ("ChooseModeScreen.CubeAttackModeButtonGUITexture"));
		Assert.True (game.Shows ("ChooseModeScreen.OneMinuteModeButtonGUITexture"));
		Assert.False (game.Shows ("SplashScreen.PlayButtonGUITexture"));
	}

	[Fact]
	public void SetUpGrowsFourCubesOfEachTypeFromTheCentreAndTheTutorialStartsTheGame ()
	{
		GameRun game = new GameRun ();
		game.SkipToTitle ();
		game.Do ("click SplashScreen.PlayButtonGUITexture", "wait 0.2");
		string output = game.Do ("click ChooseModeScreen.PuzzleModeButtonGUITexture", "wait 0.2");
		Assert.Contains ("Play GameBgMusic", output);
		// Part way through set-up the board is still growing, so the count lies strictly between 0
		// and the full 216, while centre slot 86 is already filled.
		Assert.InRange (CubistryGame.Instance.NumCubesLeft, 1, 215);
		Assert.NotNull (CubistryGame.Instance.SpawnedCubes[86]);
		// During set-up the camera is turned away from the identity rotation.
		Assert.NotEqual (Quaternion.identity.w, CameraRoot.Instance.transform.rotation.w);
		game.Do ("wait 3");
		// After three seconds the board is full: 54 distinct types of 4 cubes each make 216.
		Assert.Equal (216, CubistryGame.Instance.NumCubesLeft);
		Assert.All (CubistryGame.Instance.SpawnedCubes.GroupBy (c => c.CubeTypeNum), type => Assert.Equal (4, type.Count ()));
		Assert.Equal (54, CubistryGame.Instance.SpawnedCubes.Select (c => c.CubeTypeNum).Distinct ().Count ());
		// With no tutorial seen before, the controls screen holds the game in SetUp until its Play
		// button is pressed.
		Assert.True (game.Shows ("ControlsScreen.PlayButtonGUITexture"));
		Assert.Equal (CubistryGame.gameStates.PuzzleMode_SetUp, CubistryGame.Instance.GameState);

		game.Do ("click ControlsScreen.PlayButtonGUITexture", "wait 1.5");
		Assert.Equal (CubistryGame.gameStates.PuzzleMode_Play, CubistryGame.Instance.GameState);
		// With no record saved, the record clock reads 59:59:99.
		Assert.Equal ("59:59:99", game.Text ("RecordPlayTimeTextMesh"));
		Assert.Matches (@"^00:01:\d\d$", game.Text ("CurrentPlayTimeTextMesh"));
		Assert.Equal ("00000000", game.Text ("CurrentScoreTextMesh"));
		Assert.Equal ("1", game.Text ("CurrentMultiplierTextMesh"));
	}

	[Theory]
	[InlineData ("click")]
	[InlineData ("tap")]
	public void TwoCubesOfOneTypePopAndScoreAndAQuickMatchRaisesTheMultiplier (string how)
	{
		GameRun game = new GameRun ();
		game.Play ("PuzzleModeButtonGUITexture");
		// A name shared by two visible cubes gives a pair to pick; the first pick only selects,
		// the second pops both.
		var pair = game.Cubes ().GroupBy (c => c.name).First (g => g.Count () >= 2).ToList ();
		Assert.Contains ("Play CubeSelected", game.Do (how + " " + pair[0].point));
		string output = game.Do (how + " " + pair[1].point);
		Assert.Contains ("Play Pop", output);
		Assert.Equal (214, CubistryGame.Instance.NumCubesLeft);
		// The popped cube no longer appears at its old point under its old name.
		Assert.DoesNotContain (game.Cubes (), c => c.point == pair[0].point && c.name == pair[0].name);
		Assert.Equal ("00000010", game.Text ("CurrentScoreTextMesh"));

		// A second pair popped quickly raises the multiplier to 2 and adds 10 × 2 = 20 to the
		// first pair's 10, so the score reads 30.
		Assert.True (game.PickPair (how));
		Assert.Equal ("2", game.Text ("CurrentMultiplierTextMesh"));
		Assert.Equal ("00000030", game.Text ("CurrentScoreTextMesh"));
		// Waiting 2.6 seconds without a pop drops the multiplier back to 1.
		game.Do ("wait 2.6");
		Assert.Equal ("1", game.Text ("CurrentMultiplierTextMesh"));

		// Clears the board view by view: each of up to 60 views pops every pair visible in it,
		// then a drag turns the board to show more, and the loop stops once no cubes are left;
		// every pick pair must give a pop with the row's input kind.
		for (int view = 0; view < 60 && CubistryGame.Instance.NumCubesLeft > 0; view++, game.Do ("drag 200 400 150 60"))
		{
			foreach (var type in game.Cubes ().GroupBy (c => c.name).Where (g => g.Count () >= 2).ToList ())
			{
				Assert.Contains ("Play Pop", game.Do (how + " " + type.First ().point, how + " " + type.ElementAt (1).point));
			}
		}
	}

	[Fact]
	public void AnotherTypeDeselectsTheFirstCubeAndTheSameCubeTwiceStaysSelected ()
	{
		GameRun game = new GameRun ();
		game.Play ("PuzzleModeButtonGUITexture");
		var cubes = game.Cubes ();
		var pair = cubes.GroupBy (c => c.name).First (g => g.Count () >= 2).ToList ();
		// A cube of another type is selected first, so selecting pair[0] must replace it and not
		// add to it.
		var other = cubes.First (c => c.name != pair[0].name);
		game.Do ("click " + other.point, "click " + pair[0].point);
		Assert.Equal (1, CubistryGame.Instance.NumSelectedCubes);
		// Clicking the already selected cube again neither deselects it nor counts it twice.
		game.Do ("click " + pair[0].point);
		Assert.Equal (1, CubistryGame.Instance.NumSelectedCubes);
		game.Do ("click " + pair[1].point);
		Assert.Equal (214, CubistryGame.Instance.NumCubesLeft);
		// The deselected cube of the other type is untouched by the pop.
		Assert.Contains (game.Cubes (), c => c.point == other.point && c.name == other.name);
	}

	[Fact]
	public void DragAndSwipeTurnTheBoardAndTheHudButtonSquaresIt ()
	{
		GameRun game = new GameRun ();
		game.Play ("PuzzleModeButtonGUITexture");
		game.Do ("click CubistryGame.ResetCameraButtonGUITexture");
		// A w of 1 within four decimals is the identity rotation; drag and swipe each move off it,
		// and both a click and a tap on the HUD button square it again.
		Assert.Equal (1f, CameraRoot.Instance.transform.rotation.w, 4);
		game.Do ("drag 200 400 150 60");
		Assert.NotEqual (1f, CameraRoot.Instance.transform.rotation.w, 4);
		game.Do ("tap CubistryGame.ResetCameraButtonGUITexture");
		Assert.Equal (1f, CameraRoot.Instance.transform.rotation.w, 4);
		game.Do ("swipe 200 400 150 60");
		Assert.NotEqual (1f, CameraRoot.Instance.transform.rotation.w, 4);
	}

	[Fact]
	public void ClearingTheBoardSetsBothRecordsThenALaterSlowerGameIsWon ()
	{
		GameRun game = new GameRun ();
		game.Play ("PuzzleModeButtonGUITexture");
		game.ClearBoard ();
		// With default prefs neither record exists, so clearing the board sets both; the time page
		// with its Next button comes first, and Play Again waits for the score page.
		string output = game.Output;
		Assert.Equal (0, CubistryGame.Instance.NumCubesLeft);
		Assert.True (game.Shows ("NewRecordScreen.RecordTimeGUITexture"));
		Assert.True (game.Shows ("NewRecordScreen.NextButtonGUITexture"));
		Assert.False (game.Shows ("NewRecordScreen.PlayAgainButtonGUITexture"));
		// The prefs file stores a tab-separated key, type and value, the value written with the
		// round-trip "R" format in invariant culture, so the text matches the in-memory float
		// exactly.
		string prefs = System.IO.File.ReadAllText (game.PrefsFile);
		Assert.Contains ("RecordPlayTime\tfloat\t" + CubistryGame.Instance.RecordPuzzleModePlayTime.ToString ("R", System.Globalization.CultureInfo.InvariantCulture), prefs);
		Assert.Matches (@"GameCircle submitScore puzzleModeTime \d+", output);
		Assert.Contains ("GameCircle submitScore puzzleModeScore " + CubistryGame.Instance.RecordPuzzleModeScore, output);

		// A Next click straight after the board clears leaves the time page up; the later click,
		// after a second's wait and the tweet, moves on to the score page.
		game.Do ("click NewRecordScreen.NextButtonGUITexture");
		Assert.True (game.Shows ("NewRecordScreen.NextButtonGUITexture"));
		output = game.Do ("wait 1", "click NewRecordScreen.TweetRecordTimeButtonGUITexture");
		Assert.Contains ("Play FireworksBang0", output);
		Assert.Matches (@"OpenURL https://twitter.com/intent/tweet\?text=I%20set%20a%20new%20puzzle%20mode%20record%20time.*Seconds", output);
		game.Do ("click NewRecordScreen.NextButtonGUITexture", "wait 0.2");
		Assert.True (game.Shows ("NewRecordScreen.RecordScoreGUITexture"));
		Assert.False (game.Shows ("NewRecordScreen.RecordTimeGUITexture"));
		output = game.Do ("click NewRecordScreen.TweetRecordScoreButtonGUITexture");
		Assert.Contains ("record%20score%20in%20%23cubistry!%20" + CubistryGame.Instance.RecordPuzzleModeScore + "%20points", output);

		// Play Again from the score page starts a new full board in the play state with the game
		// music.
		output = game.Do ("click NewRecordScreen.PlayAgainButtonGUITexture", "wait 3");
		Assert.Contains ("Play GameBgMusic", output);
		Assert.Equal (216, CubistryGame.Instance.NumCubesLeft);
		Assert.Equal (CubistryGame.gameStates.PuzzleMode_Play, CubistryGame.Instance.GameState);
	}

	[Theory]
	[InlineData (-1f, 100000000f, "RecordTimeGUITexture")]
	[InlineData (1f, 0f, "RecordScoreGUITexture")]
	[InlineData (1f, 100000000f, "YouWonGUITexture")]
	public void AFasterTimeOrAHigherScoreIsARecordAndNeitherIsWon (float recordTime, float recordScore, string shown)
	{
		// Each row seeds both records: -1 is the unset time any finish beats, 1 second a time no
		// finish beats, 0 a score any finish beats and 100000000 one no finish reaches. A single
		// beaten record shows its page without Next; none beaten shows the won screen.
		GameRun game = new GameRun (beforeLoad: () =>
		{
			PlayerPrefs.SetFloat ("RecordPlayTime", recordTime);
			PlayerPrefs.SetFloat ("RecordPuzzleModeScore", recordScore);
		});
		game.Play ("PuzzleModeButtonGUITexture");
		game.ClearBoard ();
		game.Do ("wait 0.1");
		// Names of the shown screen elements, taken as the second space-separated field of each
		// dump line, leaving out the message box banner.
		var shownNow = game.Screen ().Where (l => l.Contains ("Screen.") && !l.Contains ("MessageBox")).Select (l => l.Split (' ')[1]).ToList ();
		Assert.Contains (shown, string.Join (" ", shownNow));
		Assert.DoesNotContain ("NextButtonGUITexture", string.Join (" ", shownNow));
		// Each stored record must change exactly when its seeded value was beatable.
		Assert.Equal (recordTime != 1f, PlayerPrefs.GetFloat ("RecordPlayTime") != recordTime);
		Assert.Equal (recordScore == 0f, PlayerPrefs.GetFloat ("RecordPuzzleModeScore") != recordScore);
		string screen = shown == "YouWonGUITexture" ? "WonScreen" : "NewRecordScreen";
		// Stop empties the board within 1.4 seconds, yet the title only shows after another 0.2.
		game.Do ("wait 1", "click " + screen + ".StopButtonGUITexture", "wait 1.4");
		Assert.False (game.Shows ("SplashScreen.PlayButtonGUITexture"));
		Assert.Empty (game.Cubes ());
		game.Do ("wait 0.2");
		Assert.True (game.Shows ("SplashScreen.PlayButtonGUITexture"));
	}

	[Fact]
	public void WonScreenTweetsTheTimeInWordsAndPlaysAgain ()
	{
		GameRun game = new GameRun (beforeLoad: () =>
		{
			PlayerPrefs.SetFloat ("RecordPlayTime", 1f);
			PlayerPrefs.SetFloat ("RecordPuzzleModeScore", 100000000f);
		});
		game.Play ("PuzzleModeButtonGUITexture");
		// Waiting 62 seconds first pushes the finish past one minute, so the tweet spells the time
		// as 1 Minute and seconds with two decimals.
		game.Do ("wait 62");
		game.ClearBoard ();
		string output = game.Do ("wait 1", "click WonScreen.TweetButtonGUITexture");
		Assert.Matches (@"OpenURL https://twitter.com/intent/tweet\?text=I%20won%20a%20game%20of%20%23cubistry%20in%201%20Minute%20and%20\d+\.\d\d%20Seconds%20with%20\d+%20points!", output);
		game.Do ("click WonScreen.PlayAgainButtonGUITexture", "wait 3");
		Assert.Equal (216, CubistryGame.Instance.NumCubesLeft);
		Assert.False (game.Shows ("WonScreen.YouWonGUITexture"));
	}

	[Fact]
	public void WinGameAutomaticallyWinsAPuzzleGameAtOnce ()
	{
		GameRun game = new GameRun ();
		game.Play ("PuzzleModeButtonGUITexture");
		// Setting the flag ends the game within a tenth of a second with the board emptied; the
		// flag is cleared once used, and with default prefs the finish is a new record.
		CubistryGame.Instance.WinGameAutomatically = true;
		game.Do ("wait 0.1");
		Assert.Equal (CubistryGame.gameStates.PuzzleMode_Won, CubistryGame.Instance.GameState);
		Assert.Empty (game.Cubes ());
		Assert.True (game.Shows ("NewRecordScreen.YouveSetANewGUITexture"));
		Assert.False (CubistryGame.Instance.WinGameAutomatically);
	}
}
