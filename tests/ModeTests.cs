/*
 * Drives the two timed modes, cube attack and one minute, through a scripted GameRun that starts
 * the game, feeds it clicks, taps, drags and waits, and reports output lines, element fields and
 * texts. Each test reads back the shared CubistryGame.Instance and CameraRoot.Instance singletons
 * and the PlayerPrefs store, so an assert only sees a change after the Do call whose waits let
 * those frames run. Records are seeded through beforeLoad, which runs before the game loads its
 * saved values, and that choice decides whether a run ends on a record screen or an over screen.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ModeTests
{
	/// <summary>
	/// Board slots that hold cubes as soon as cube attack begins; the first test checks that each
	/// is filled before anything is cleared.
	/// </summary>
	private static readonly int[] centreSlots = { 86, 129, 87, 128, 92, 123, 93, 122 };

	[Fact]
	public void CubeAttackStartsWithEightCentreCubesAndWavesFillTheBoardToItsEnd ()
	{
		GameRun game = new GameRun ();
		game.Play ("CubeAttackModeButtonGUITexture");
		Assert.Equal (8, CubistryGame.Instance.NumCubesLeft);
		Assert.All (centreSlots, slot => Assert.NotNull (CubistryGame.Instance.SpawnedCubes[slot]));
		// sin(π/8) ≈ 0.383 is the y component of a quaternion for a pure 45-degree turn about the
		// vertical axis, compared to three decimal places.
		Assert.Equal (Math.Sin (Math.PI / 8), CameraRoot.Instance.transform.rotation.y, 3);

		Cube[] first = centreSlots.Select (slot => CubistryGame.Instance.SpawnedCubes[slot]).ToArray ();
		game.ClearBoard (first);
		Assert.All (first, cube => Assert.True (cube == null));
		// Clearing the eight starting cubes leaves the count at 8, and four seconds later it has
		// grown to 16 as the next wave lands.
		Assert.Equal (8, CubistryGame.Instance.NumCubesLeft);
		game.Do ("wait 4");
		Assert.Equal (16, CubistryGame.Instance.NumCubesLeft);

		// About 130 more seconds of waves fill all 216 slots, which ends the mode; the output is
		// kept for the submit-score lines.
		string output = game.Do ("wait 130");
		Assert.Equal (216, CubistryGame.Instance.NumCubesLeft);
		Assert.Equal (CubistryGame.gameStates.CubeAttackMode_Ended, CubistryGame.Instance.GameState);
		Assert.True (game.Shows ("NewRecordScreen.RecordTimeGUITexture"));
		Assert.True (game.Shows ("NewRecordScreen.NextButtonGUITexture"));
		// The record time must pass 100 seconds, which fits the submitted time pattern of a 1
		// followed by two digits, so 100 to 199.
		Assert.True (PlayerPrefs.GetFloat ("RecordCubeAttackModePlayTime") > 100f);
		Assert.Equal (CubistryGame.Instance.CurrentScore, PlayerPrefs.GetFloat ("RecordCubeAttackModeScore"));
		Assert.Matches (@"GameCircle submitScore cubeAttackModeTime 1\d\d", output);
		Assert.Contains ("GameCircle submitScore cubeAttackModeScore " + CubistryGame.Instance.CurrentScore, output);
	}

	[Fact]
	public void CubeAttackWithoutARecordEndsOnItsOverScreenWhosePlayAgainStartsAnew ()
	{
		// The preset records sit far above anything one run reaches, so the end goes to the over
		// screen and not the record screen.
		GameRun game = new GameRun (beforeLoad: () =>
		{
			PlayerPrefs.SetFloat ("RecordCubeAttackModePlayTime", 10000f);
			PlayerPrefs.SetFloat ("RecordCubeAttackModeScore", 100000000f);
		});
		game.Play ("CubeAttackModeButtonGUITexture");
		game.Do ("wait 135");
		Assert.True (game.Shows ("CubeAttackOverScreen.OverGUITexture"));
		Assert.False (game.Shows ("NewRecordScreen.YouveSetANewGUITexture"));
		// The extra second lets the over screen finish appearing before Play Again is clicked; the
		// new run is back to eight cubes in the play state.
		game.Do ("wait 1", "click CubeAttackOverScreen.PlayAgainButtonGUITexture", "wait 1");
		Assert.False (game.Shows ("CubeAttackOverScreen.OverGUITexture"));
		Assert.Equal (8, CubistryGame.Instance.NumCubesLeft);
		Assert.Equal (CubistryGame.gameStates.CubeAttackMode_Play, CubistryGame.Instance.GameState);
	}

	[Fact]
	public void CubeAttackPauseHidesRestartAndMovesTheButtonsBelowItUpThenBack ()
	{
		GameRun game = new GameRun ();
		game.Play ("CubeAttackModeButtonGUITexture");
		game.Do ("click CubistryGame.PauseButtonGUITexture", "wait 0.2");
		Assert.False (game.Shows ("PauseScreen.RestartButtonGUITexture"));
		// Field 1 of each pause button's element; with Restart hidden in this mode, Start New and
		// Stop take these values each time the pause screen opens.
		Assert.Equal ("475", game.Element ("PauseScreen.StartNewButtonGUITexture")[1]);
		Assert.Equal ("180.5", game.Element ("PauseScreen.StopButtonGUITexture")[1]);
		game.Do ("click PauseScreen.ResumeButtonGUITexture", "wait 0.1");
		Assert.Equal (CubistryGame.gameStates.CubeAttackMode_Play, CubistryGame.Instance.GameState);
		game.Do ("click CubistryGame.PauseButtonGUITexture", "wait 0.2");
		Assert.Equal ("475", game.Element ("PauseScreen.StartNewButtonGUITexture")[1]);
		// The HUD pause button pressed while the new board is still being set up does nothing.
		game.Do ("click PauseScreen.StartNewButtonGUITexture", "click CubistryGame.PauseButtonGUITexture");
		Assert.Equal (CubistryGame.gameStates.CubeAttackMode_SetUp, CubistryGame.Instance.GameState);
		// Once the three-second set-up is over, the pause button works again and Stop is back at
		// the same place.
		game.Do ("wait 3", "click CubistryGame.PauseButtonGUITexture", "wait 0.2");
		Assert.Equal ("180.5", game.Element ("PauseScreen.StopButtonGUITexture")[1]);
	}

	[Fact]
	public void OneMinuteCountsDownOnAFullBoardAndACountAboveTheRecordIsSaved ()
	{
		GameRun game = new GameRun ();
		game.Play ("OneMinuteModeButtonGUITexture");
		Assert.Equal (216, CubistryGame.Instance.NumCubesLeft);
		// The clock counts down from one minute, so straight after start it reads 00:59 plus
		// hundredths; with no record saved the record count reads 0.
		Assert.Matches (@"^00:59:\d\d$", game.Text ("TimeRemainingTextMesh"));
		Assert.Equal ("0", game.Text ("RecordClearedCubesTextMesh"));
		// PickPair pops one matching pair, which counts as 2 cleared cubes.
		Assert.True (game.PickPair ());
		Assert.Equal ("2", game.Text ("CurrentClearedCubesTextMesh"));
		// After the full minute, 2 beats the empty record, so it is stored and submitted, and the
		// record tweet then carries the same count of 2.
		string output = game.Do ("wait 60");
		Assert.Equal (CubistryGame.gameStates.OneMinuteMode_Finished, CubistryGame.Instance.GameState);
		Assert.True (game.Shows ("NewRecordScreen.RecordGUITexture"));
		Assert.Equal (2, PlayerPrefs.GetInt ("RecordOneMinuteModeClearedCubes"));
		Assert.Contains ("GameCircle submitScore clearedCubes1Minute 2", output);
		output = game.Do ("wait 1", "click NewRecordScreen.TweetRecordScoreButtonGUITexture");
		Assert.Contains ("OpenURL https://twitter.com/intent/tweet?text=I%20set%20a%20new%20one%20minute%20mode%20record%20in%20%23cubistry!%202%20cleared%20cubes!", output);
	}

	[Fact]
	public void OneMinuteWithoutARecordShowsTimesUpWithItsTweetPlayAgainAndStop ()
	{
		// A stored record of 100 cleared cubes is out of reach for a single pair, so the run ends
		// on the times-up screen.
		GameRun game = new GameRun (beforeLoad: () => PlayerPrefs.SetInt ("RecordOneMinuteModeClearedCubes", 100));
		game.Play ("OneMinuteModeButtonGUITexture");
		game.PickPair ();
		game.Do ("wait 61");
		Assert.True (game.Shows ("TimesUpScreen.TimesUpGUITexture"));
		Assert.False (game.Shows ("NewRecordScreen.YouveSetANewGUITexture"));
		string output = game.Do ("click TimesUpScreen.TweetButtonGUITexture");
		Assert.Contains ("OpenURL https://twitter.com/intent/tweet?text=I%20cleared%202%20cubes%20in%20one%20minute!", output);
		// Play Again resets the cleared count to 0 and, after the three-second set-up, returns to
		// play; Stop then brings the title up within 1.6 seconds.
		game.Do ("click TimesUpScreen.PlayAgainButtonGUITexture", "wait 3");
		Assert.Equal (CubistryGame.gameStates.OneMinuteMode_Play, CubistryGame.Instance.GameState);
		Assert.Equal ("0", game.Text ("CurrentClearedCubesTextMesh"));
		game.Do ("wait 61", "click TimesUpScreen.StopButtonGUITexture", "wait 1.6");
		Assert.True (game.Shows ("SplashScreen.PlayButtonGUITexture"));
	}

	[Fact]
	public void OneMinuteHudButtonsAnswerATapAndPauseRestartsTheSameBoard ()
	{
		GameRun game = new GameRun ();
		game.Play ("OneMinuteModeButtonGUITexture");
		// Cube types in slot order before any play, so Restart can be checked to rebuild the
		// identical board and Start New a different one.
		var before = CubistryGame.Instance.SpawnedCubes.Select (c => c.CubeTypeNum).ToList ();
		Assert.True (game.PickPair ());
		game.Do ("drag 200 400 150 60", "tap CubistryGame.ResetCameraButtonGUITexture");
		// A w of 1 within four decimals means the camera rotation is back to identity after the
		// tap.
		Assert.Equal (1f, CameraRoot.Instance.transform.rotation.w, 4);
		game.Do ("tap CubistryGame.PauseButtonGUITexture", "wait 0.2");
		Assert.Equal (CubistryGame.gameStates.Paused, CubistryGame.Instance.GameState);
		// While paused the countdown text must stay put across a one-second wait, and it must move
		// again within half a second of resuming.
		string remaining = game.Text ("TimeRemainingTextMesh");
		game.Do ("wait 1");
		Assert.Equal (remaining, game.Text ("TimeRemainingTextMesh"));
		game.Do ("click PauseScreen.ResumeButtonGUITexture", "wait 0.5");
		Assert.NotEqual (remaining, game.Text ("TimeRemainingTextMesh"));

		game.Do ("tap CubistryGame.PauseButtonGUITexture", "wait 0.2", "click PauseScreen.RestartButtonGUITexture");
		// Restart puts back the full minute, zero cleared and every cube enabled, the two popped
		// earlier included.
		Assert.Equal ("01:00:00", game.Text ("TimeRemainingTextMesh"));
		Assert.Equal ("0", game.Text ("CurrentClearedCubesTextMesh"));
		Assert.All (CubistryGame.Instance.SpawnedCubes, cube => Assert.True (cube.enabled));
		Assert.Equal (before, CubistryGame.Instance.SpawnedCubes.Select (c => c.CubeTypeNum).ToList ());

		game.Do ("tap CubistryGame.PauseButtonGUITexture", "wait 0.2", "click PauseScreen.StartNewButtonGUITexture", "wait 3");
		Assert.Equal (CubistryGame.gameStates.OneMinuteMode_Play, CubistryGame.Instance.GameState);
		// Start New deals a fresh random board, so the type order differs from the snapshot.
		Assert.NotEqual (before, CubistryGame.Instance.SpawnedCubes.Select (c => c.CubeTypeNum).ToList ());
	}
}
