/*
 * Checks the pause, options and controls screens, the saved settings and records, the escape key,
 * sound effect players and screen scaling. Settings land in PlayerPrefs as 0 or 1 ints, and a
 * later GameRun handed the first run's PrefsFile loads them again unless ClearPlayerPrefs is set
 * on the Game object before load. Sound shows up as "Play" and "Stop" lines in the output, which
 * PlayCount and the effect tests count.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SettingsTests
{
	/// <summary>
	/// Counts only output lines equal to "Play " plus the clip, so a clip whose name merely starts
	/// with the given one is not counted.
	/// </summary>
	private static int PlayCount (string output, string clip)
	{
		return output.Split ('\n').Count (line => line == "Play " + clip);
	}

	[Fact]
	public void PauseStopsPlayAndResumeGoesOn ()
	{
		GameRun game = new GameRun ();
		game.Play ("PuzzleModeButtonGUITexture");
		var cube = game.Cubes ()[0];
		// Selecting a cube before pausing gives an animating scale to watch for freezing.
		game.Do ("click " + cube.point, "click CubistryGame.PauseButtonGUITexture", "wait 0.2");
		Assert.Equal (CubistryGame.gameStates.Paused, CubistryGame.Instance.GameState);
		Assert.True (game.Shows ("PauseScreen.RestartButtonGUITexture"));
		// FirstSelectedCubeNum indexes SpawnedCubes, giving the cube the click selected.
		Cube selected = CubistryGame.Instance.SpawnedCubes[CubistryGame.Instance.FirstSelectedCubeNum];
		string clock = game.Text ("CurrentPlayTimeTextMesh");
		float scale = selected.Geom.localScale.x;
		game.Do ("wait 1");
		// Across one paused second both the play clock and the selected cube's scale stay fixed;
		// after resuming both change.
		Assert.Equal (clock, game.Text ("CurrentPlayTimeTextMesh"));
		Assert.Equal (scale, selected.Geom.localScale.x);
		game.Do ("click PauseScreen.ResumeButtonGUITexture", "wait 0.5");
		Assert.False (game.Shows ("PauseScreen.GamePausedGUITexture"));
		Assert.NotEqual (clock, game.Text ("CurrentPlayTimeTextMesh"));
		Assert.NotEqual (scale, selected.Geom.localScale.x);
	}

	[Fact]
	public void PauseRestartGivesTheSameBoardBackAndStartNewANewOne ()
	{
		GameRun game = new GameRun ();
		game.Play ("PuzzleModeButtonGUITexture");
		// Cube types in slot order before any pop, the reference for Restart and Start New.
		var board = CubistryGame.Instance.SpawnedCubes.Select (c => c.CubeTypeNum).ToList ();
		Assert.True (game.PickPair ());
		// Restart after a pop and two seconds of play brings back all 216 cubes, each enabled, the
		// same type order, a zero score and a clock under one second.
		game.Do ("wait 2", "click CubistryGame.PauseButtonGUITexture", "wait 0.2", "click PauseScreen.RestartButtonGUITexture", "wait 0.1");
		Assert.Equal (216, CubistryGame.Instance.NumCubesLeft);
		Assert.All (CubistryGame.Instance.SpawnedCubes, c => Assert.True (c.enabled));
		Assert.Equal (board, CubistryGame.Instance.SpawnedCubes.Select (c => c.CubeTypeNum).ToList ());
		Assert.Equal ("00000000", game.Text ("CurrentScoreTextMesh"));
		Assert.Matches ("^00:00:", game.Text ("CurrentPlayTimeTextMesh"));

		game.Do ("click CubistryGame.PauseButtonGUITexture", "wait 0.2", "click PauseScreen.StartNewButtonGUITexture", "wait 3");
		Assert.Equal (CubistryGame.gameStates.PuzzleMode_Play, CubistryGame.Instance.GameState);
		Assert.Equal (216, CubistryGame.Instance.NumCubesLeft);
		// Start New deals a different random board, so the order differs.
		Assert.NotEqual (board, CubistryGame.Instance.SpawnedCubes.Select (c => c.CubeTypeNum).ToList ());
	}

	[Fact]
	public void PauseStopClearsTheBoardAndBringsTheTitleBack ()
	{
		GameRun game = new GameRun ();
		game.Play ("PuzzleModeButtonGUITexture");
		// Stop empties the board within 1.4 seconds; the title, without the HUD pause button,
		// follows 0.2 seconds later with its own music.
		game.Do ("click CubistryGame.PauseButtonGUITexture", "wait 0.2", "click PauseScreen.StopButtonGUITexture", "wait 1.4");
		Assert.Empty (game.Cubes ());
		Assert.False (game.Shows ("SplashScreen.PlayButtonGUITexture"));
		string output = game.Do ("wait 0.2");
		Assert.True (game.Shows ("SplashScreen.PlayButtonGUITexture"));
		Assert.False (game.Shows ("CubistryGame.PauseButtonGUITexture"));
		Assert.Contains ("Play SplashScreenBgMusic", output);
	}

	[Fact]
	public void OptionsFlipAndSaveEachSettingAndBackReturnsToPause ()
	{
		GameRun game = new GameRun ();
		game.Play ("PuzzleModeButtonGUITexture");
		game.Do ("click CubistryGame.PauseButtonGUITexture", "wait 0.2", "click PauseScreen.OptionsButtonGUITexture", "wait 0.2");
		// Music is on by default, so only its Off button shows.
		Assert.False (game.Shows ("OptionsScreen.TurnMusicOnButtonGUITexture"));

		// Each toggle writes its PlayerPrefs int at once and swaps which button of its pair is
		// shown; music off stops the game track and on starts it again.
		Assert.Contains ("Stop GameBgMusic", game.Do ("click OptionsScreen.TurnMusicOffButtonGUITexture", "wait 0.2"));
		Assert.Equal (0, PlayerPrefs.GetInt ("PlayBgMusic"));
		Assert.False (game.Shows ("OptionsScreen.TurnMusicOffButtonGUITexture"));
		Assert.Contains ("Play GameBgMusic", game.Do ("click OptionsScreen.TurnMusicOnButtonGUITexture", "wait 0.2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("PlayBgMusic"));

		// The click that turns effects off plays no MouseUp sound of its own.
		Assert.DoesNotContain ("Play MouseUp", game.Do ("click OptionsScreen.TurnSoundFXOffButtonGUITexture", "wait 0.2"));
		Assert.Equal (0, PlayerPrefs.GetInt ("PlaySoundFX"));
		Assert.True (game.Shows ("OptionsScreen.TurnSoundFXOnButtonGUITexture"));

		game.Do ("click OptionsScreen.TurnTimersOffButtonGUITexture", "wait 0.2");
		Assert.Equal (0, PlayerPrefs.GetInt ("ShowTimers"));
		// With timers off the clock and score texts are gone, so Text returns null; turning them
		// on brings the HUD texts back, checked through the multiplier.
		Assert.Null (game.Text ("CurrentPlayTimeTextMesh"));
		Assert.Null (game.Text ("CurrentScoreTextMesh"));
		game.Do ("click OptionsScreen.TurnTimersOnButtonGUITexture", "wait 0.2");
		Assert.Equal (1, PlayerPrefs.GetInt ("ShowTimers"));
		Assert.NotNull (game.Text ("CurrentMultiplierTextMesh"));

		game.Do ("click OptionsScreen.TurnWeldelinCompanyMsgsOffButtonGUITexture", "wait 0.2");
		Assert.Equal (0, PlayerPrefs.GetInt ("ShowWeldelinCompanyMsgs"));
		Assert.True (game.Shows ("OptionsScreen.TurnWeldelinCompanyMsgsOnButtonGUITexture"));

		game.Do ("click OptionsScreen.BackButtonGUITexture", "wait 0.2");
		Assert.False (game.Shows ("OptionsScreen.OptionsGUITexture"));
		Assert.True (game.Shows ("PauseScreen.GamePausedGUITexture"));
		game.Do ("click PauseScreen.StopButtonGUITexture", "wait 5");
		// Stop and five seconds bring up the title, where the banner's field 0 must read this
		// fixed value once messages are switched off.
		Assert.Equal ("127532", game.Element ("SplashScreen.MessageBox_ScreenBottom_GUITexture")[0]);
	}

	[Fact]
	public void ControlsOpenAsHelpAndTheirToggleDecidesTheTutorialOfTheNextGame ()
	{
		GameRun game = new GameRun ();
		game.Play ("PuzzleModeButtonGUITexture");
		// After the first game the tutorial is marked as shown.
		Assert.Equal (1, PlayerPrefs.GetInt ("TutorialWasShown"));
		game.Do ("click CubistryGame.PauseButtonGUITexture", "wait 0.2", "click PauseScreen.ControlsButtonGUITexture", "wait 0.2");
		// Opened from pause, the controls screen acts as help: Back shows and Play does not.
		Assert.True (game.Shows ("ControlsScreen.BackButtonGUITexture"));
		Assert.False (game.Shows ("ControlsScreen.PlayButtonGUITexture"));
		// Ticking show-at-start sets ShowTutorial to 1 and swaps the toggle to its do-not-show
		// button.
		game.Do ("click ControlsScreen.ShowControlsAtGameStartButtonGUITexture", "wait 0.2");
		Assert.Equal (1, PlayerPrefs.GetInt ("ShowTutorial"));
		Assert.True (game.Shows ("ControlsScreen.DoNotShowControlsAtGameStartButtonGUITexture"));
		Assert.False (game.Shows ("ControlsScreen.ShowControlsAtGameStartButtonGUITexture"));
		game.Do ("click ControlsScreen.BackButtonGUITexture", "wait 0.2");
		Assert.True (game.Shows ("PauseScreen.GamePausedGUITexture"));

		// Start New after that shows the tutorial with its Play button; unticking sets
		// ShowTutorial to 0, so the next Start New goes straight to play.
		game.Do ("click PauseScreen.StartNewButtonGUITexture", "wait 3");
		Assert.True (game.Shows ("ControlsScreen.PlayButtonGUITexture"));
		game.Do ("click ControlsScreen.DoNotShowControlsAtGameStartButtonGUITexture", "wait 0.2", "click ControlsScreen.PlayButtonGUITexture", "wait 0.2");
		Assert.Equal (0, PlayerPrefs.GetInt ("ShowTutorial"));
		game.Do ("click CubistryGame.PauseButtonGUITexture", "wait 0.2", "click PauseScreen.StartNewButtonGUITexture", "wait 3");
		Assert.False (game.Shows ("ControlsScreen.PlayButtonGUITexture"));
		Assert.Equal (CubistryGame.gameStates.PuzzleMode_Play, CubistryGame.Instance.GameState);
	}

	[Fact]
	public void EscapeQuitsDuringAGameButNotOnTheTitle ()
	{
		GameRun game = new GameRun ();
		game.SkipToTitle ();
		// On the title, escape produces no output at all.
		Assert.Equal ("", game.Do ("key escape"));
		game.Do ("click SplashScreen.PlayButtonGUITexture", "wait 0.2", "click ChooseModeScreen.OneMinuteModeButtonGUITexture", "wait 0.5");
		// During a game, escape's output ends with the Quit line and Player.HasQuit is set.
		Assert.EndsWith ("Quit\n", game.Do ("key escape"));
		Assert.True (Player.HasQuit);
	}

	[Fact]
	public void SettingsAndRecordsOutliveARestartUnlessClearPlayerPrefsIsOn ()
	{
		GameRun first = new GameRun ();
		first.Play ("PuzzleModeButtonGUITexture");
		// The first run turns music off and then wins at once, so its prefs file holds music off,
		// a record time and the tutorial flag.
		first.Do ("click CubistryGame.PauseButtonGUITexture", "wait 0.2", "click PauseScreen.OptionsButtonGUITexture", "wait 0.2", "click OptionsScreen.TurnMusicOffButtonGUITexture", "wait 0.2", "click OptionsScreen.BackButtonGUITexture", "wait 0.2", "click PauseScreen.ResumeButtonGUITexture", "wait 0.2");
		CubistryGame.Instance.WinGameAutomatically = true;
		first.Do ("wait 0.1");

		// A second run on the same file starts without title music, reads a saved record time of 0
		// and knows the tutorial was shown.
		GameRun second = new GameRun (prefsFile: first.PrefsFile);
		Assert.DoesNotContain ("Play SplashScreenBgMusic", second.Do ("wait 5"));
		Assert.Equal (0f, CubistryGame.Instance.RecordPuzzleModePlayTime);
		Assert.True (CubistryGame.Instance.TutorialWasShown);

		// Setting ClearPlayerPrefs before load wipes the file's values: title music plays, the
		// record time is back to -1 and the tutorial counts as unseen.
		GameRun cleared = new GameRun (prefsFile: first.PrefsFile, beforeLoad: () => GameObject.Find ("Game").GetComponent<CubistryGame> ().ClearPlayerPrefs = true);
		Assert.Contains ("Play SplashScreenBgMusic", cleared.Do ("wait 5"));
		Assert.Equal (-1f, CubistryGame.Instance.RecordPuzzleModePlayTime);
		Assert.False (CubistryGame.Instance.TutorialWasShown);
	}

	[Fact]
	public void EachEffectIsAPlayerThatRemovesItselfAndBangsHandOnToTheirCrackle ()
	{
		GameRun game = new GameRun ();
		game.SkipToTitle ();
		// The click sound plays once through a spawned player object that is still present at 0.9
		// seconds and gone 0.2 seconds later.
		string output = game.Do ("click SplashScreen.LeaderboardsButtonGUITexture", "wait 0.9");
		Assert.Equal (1, PlayCount (output, "MouseUp"));
		Assert.NotNull (GameObject.Find ("SoundPlayerMouseUp(Clone)"));
		game.Do ("wait 0.2");
		Assert.Null (GameObject.Find ("SoundPlayerMouseUp(Clone)"));

		output = game.Do ("click SplashScreen.PlayButtonGUITexture", "wait 0.2", "click ChooseModeScreen.PuzzleModeButtonGUITexture", "wait 3");
		// The three-second puzzle set-up plays Boing01 exactly ten times.
		Assert.Equal (10, PlayCount (output, "Boing01"));
		game.Do ("click ControlsScreen.PlayButtonGUITexture", "wait 0.2");
		CubistryGame.Instance.WinGameAutomatically = true;
		output = game.Do ("wait 3");
		// Bangs come from three clips counted together; the win must give between 5 and 40 of
		// them, and between 1 and that many crackles.
		int bangs = PlayCount (output, "FireworksBang01") + PlayCount (output, "FireworksBang02") + PlayCount (output, "FireworksBang03");
		Assert.InRange (bangs, 5, 40);
		Assert.InRange (PlayCount (output, "FireworksCrackle"), 1, bangs);
	}

	[Fact]
	public void WithEffectsOffNoEffectPlays ()
	{
		GameRun game = new GameRun (beforeLoad: () => PlayerPrefs.SetInt ("PlaySoundFX", 0));
		game.Play ("PuzzleModeButtonGUITexture");
		Assert.True (game.PickPair ());
		CubistryGame.Instance.WinGameAutomatically = true;
		// Distinct "Play" lines over the whole run in first-played order: with effects off only
		// the two music tracks appear.
		string[] played = game.Output.Split ('\n').Where (line => line.StartsWith ("Play ")).Distinct ().ToArray ();
		Assert.Equal (new[] { "Play SplashScreenBgMusic", "Play GameBgMusic" }, played);
	}

	[Fact]
	public void AtHalfTheScreenSizeEveryScreenIsHalfItsSize ()
	{
		// Command-line arguments give a 640 by 400 screen.
		GameRun game = new GameRun (new[] { "-screen-width", "640", "-screen-height", "400" });
		// Fields 2 and 3 of each element are checked at this screen size; for the background
		// overlay they equal the 640 by 400 screen.
		Assert.Equal (new[] { "500", "87" }, game.Element ("LogoScreen_TheWeldelinCompany.WeldelinGUITexture").Skip (2).Take (2));
		game.SkipToTitle ();
		Assert.Equal (new[] { "260", "228.5", "120", "23" }, game.Element ("SplashScreen.PlayButtonGUITexture").Take (4));
		Assert.Equal (new[] { "468", "60" }, game.Element ("SplashScreen.MessageBox_ScreenBottom_GUITexture").Skip (2).Take (2));
		game.Do ("click SplashScreen.PlayButtonGUITexture", "wait 0.2");
		Assert.Equal (new[] { "276", "23" }, game.Element ("ChooseModeScreen.PuzzleModeButtonGUITexture").Skip (2).Take (2));
		game.Do ("click ChooseModeScreen.PuzzleModeButtonGUITexture", "wait 3");
		Assert.Equal (new[] { "245", "25" }, game.Element ("ControlsScreen.PlayButtonGUITexture").Skip (2).Take (2));
		Assert.Equal (new[] { "640", "400" }, game.Element ("ControlsScreen.BgOverlayGUITexture").Skip (2).Take (2));
		game.Do ("click ControlsScreen.PlayButtonGUITexture", "wait 0.2", "click CubistryGame.PauseButtonGUITexture", "wait 0.2");
		Assert.Equal (new[] { "32.5", "39" }, game.Element ("CubistryGame.PauseButtonGUITexture").Skip (2).Take (2));
		Assert.Equal (new[] { "469.5", "35" }, game.Element ("PauseScreen.GamePausedGUITexture").Skip (2).Take (2));
		game.Do ("click PauseScreen.OptionsButtonGUITexture", "wait 0.2");
		Assert.Equal (new[] { "327.5", "36" }, game.Element ("OptionsScreen.OptionsGUITexture").Skip (2).Take (2));
	}
}
