/*
 * Drives a GameRun through the title screen's menus with scripted commands (click, tap, key, wait
 * in seconds), then checks which screens show, values read from an element by index and the output
 * text each step prints. Each test builds its own GameRun. Most call SkipToTitle first, but one
 * starts from a key press so the title's intro is still playing. Quitting is checked both in
 * output ending in Quit and in the static Player.HasQuit.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Fact]
	public void CreditsReturnToTheTitleWithItsIntroTimerKept ()
	{
		GameRun game = new GameRun ();
		game.SkipToTitle ();
		game.Do ("click SplashScreen.CreditsButtonGUITexture", "wait 0.2");
		Assert.True (game.Shows ("CreditsScreen.TheCreditsGUItexture"));
		Assert.False (game.Shows ("SplashScreen.PlayButtonGUITexture"));
		// The first screen line must report timeScale 0, so the game clock is paused while the
		// credits show.
		Assert.Contains ("timeScale 0", game.Screen ()[0]);
		game.Do ("click CreditsScreen.ReturnToMainMenuButtonGUITexture", "wait 0.1");
		Assert.False (game.Shows ("CreditsScreen.TheCreditsGUItexture"));
		// These are the same values the skipped title holds, so returning from the credits does
		// not restart the intro.
		Assert.Equal ("0.5", game.Element ("SplashScreen.Letter1_C_GUITexture")[5]);
		Assert.Equal ("172", game.Element ("SplashScreen.MessageBox_ScreenBottom_GUITexture")[0]);
	}

	[Fact]
	public void AfterTheCreditsTimeRunsOnSoTheIntroEndsAndTheByeByeScreenQuits ()
	{
		GameRun game = new GameRun ();
		// Taps press no key, so they leave the title's intro running.
		game.Do ("key space", "wait 0.5", "tap SplashScreen.CreditsButtonGUITexture", "wait 0.2", "tap CreditsScreen.ReturnToMainMenuButtonGUITexture");
		// Right after the return the last letter still reads 0. The extra 1.5 seconds bring it to
		// 0.5 only if time kept running through the credits.
		Assert.Equal ("0", game.Element ("SplashScreen.Letter8_Y_GUITexture")[5]);
		game.Do ("wait 1.5");
		Assert.Equal ("0.5", game.Element ("SplashScreen.Letter8_Y_GUITexture")[5]);
		game.Do ("click SplashScreen.QuitButtonGUITexture", "wait 0.2", "click ThanksForPlayingScreen.ExitGUITexture");
		Assert.True (game.Shows ("ByeByeScreen.ByeByeGUITexture"));
		// The bye-bye screen quits on its own within 0.6 seconds, with no input.
		Assert.EndsWith ("Quit\n", game.Do ("wait 0.6"));
		Assert.True (Player.HasQuit);
	}

	[Fact]
	public void LeaderboardsShowWhatWasSubmittedInThisRun ()
	{
		GameRun game = new GameRun ();
		game.SkipToTitle ();
		// Nothing has been submitted yet, so the listing is empty.
		Assert.Contains ("GameCircle leaderboards: none", game.Do ("click SplashScreen.LeaderboardsButtonGUITexture"));
		game.Do ("click SplashScreen.PlayButtonGUITexture", "wait 0.2", "click ChooseModeScreen.PuzzleModeButtonGUITexture", "wait 3", "click ControlsScreen.PlayButtonGUITexture", "wait 0.2");
		// Set once the puzzle has started so the round finishes without play. The later wait 4
		// lets the record screens hand back to the title before the leaderboards are read.
		CubistryGame.Instance.WinGameAutomatically = true;
		game.Do ("wait 1", "click NewRecordScreen.NextButtonGUITexture", "wait 0.2", "click NewRecordScreen.StopButtonGUITexture", "wait 4");
		string output = game.Do ("click SplashScreen.LeaderboardsButtonGUITexture");
		// Both the time and the score leaderboards record 0 from the automatic finish.
		Assert.Contains ("GameCircle leaderboard puzzleModeTime 0", output);
		Assert.Contains ("GameCircle leaderboard puzzleModeScore 0", output);
	}

	[Theory]
	[InlineData ("LikeCubistryGUITexture", "OpenURL http://www.facebook.com/ExampleCubeGame\n")]
	[InlineData ("FollowCubistryGUITexture", "OpenURL https://twitter.com/ExampleGameStudio\n")]
	[InlineData ("TweetGUITexture", "OpenURL https://twitter.com/intent/tweet?text=Check%20out%20Cubistry!")]
	public void QuitShowsTheThanksScreenWhoseLinksOpenAndQuit (string button, string url)
	{
		GameRun game = new GameRun ();
		game.SkipToTitle ();
		game.Do ("click SplashScreen.QuitButtonGUITexture", "wait 0.2");
		Assert.True (game.Shows ("ThanksForPlayingScreen.ThanksForPlayingGUITexture"));
		Assert.Equal ("172", game.Element ("ThanksForPlayingScreen.MessageBox_ScreenTop_GUITexture")[0]);
		// Each data row names a thanks-screen button and the output its click must contain, and
		// each must also end with Quit within one second.
		string output = game.Do ("click ThanksForPlayingScreen." + button, "wait 1");
		Assert.Contains (url, output);
		Assert.EndsWith ("Quit\n", output);
		Assert.True (Player.HasQuit);
	}

	[Fact]
	public void ByeByeQuitsAtOnceOnAKey ()
	{
		GameRun game = new GameRun ();
		game.SkipToTitle ();
		game.Do ("click SplashScreen.QuitButtonGUITexture", "wait 0.2", "click ThanksForPlayingScreen.ExitGUITexture");
		Assert.False (game.Shows ("ThanksForPlayingScreen.ThanksForPlayingGUITexture"));
		// A key press quits at once, so the output holds only Quit.
		Assert.Equal ("Quit\n", game.Do ("key space"));
	}

	[Fact]
	public void BannersLoadTheirLinkAndImageAndATapOpensTheLink ()
	{
		GameRun game = new GameRun ();
		game.SkipToTitle ();
		// Index 7 holds the banner's image source, which is the stubbed image once loading
		// succeeds.
		Assert.EndsWith ("stubs/banner/image.png", game.Element ("ThanksForPlayingScreen.MessageBox_ScreenTop_GUITexture")[7]);
		Assert.Contains ("OpenURL http://studio.example/news\n", game.Do ("tap SplashScreen.MessageBox_ScreenBottom_GUITexture"));
	}

	[Fact]
	public void AFailedDownloadGivesTheDefaultLinkAndImage ()
	{
		// beforeLoad runs before the banners download. It appends .missing to both addresses so
		// each request fails.
		GameRun game = new GameRun (beforeLoad: () =>
		{
			MessageBox banner = GameObject.Find ("SplashScreen.MessageBox_ScreenBottom_GUITexture").GetComponent<MessageBox> ();
			banner.LinkURL = banner.LinkURL + ".missing";
			banner.ImageURL = banner.ImageURL + ".missing";
		});
		game.SkipToTitle ();
		// After the failed requests the banner shows DefaultImage, and a tap opens the default
		// link.
		Assert.Equal ("DefaultImage", game.Element ("SplashScreen.MessageBox_ScreenBottom_GUITexture")[7]);
		Assert.Contains ("OpenURL http://studio.example/\n", game.Do ("tap SplashScreen.MessageBox_ScreenBottom_GUITexture"));
	}
}
