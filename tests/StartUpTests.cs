/*
 * Follows start-up, logo screen then title, checking alphas in field 5 of element records and the
 * banner's place, once with plain waits and once with keys skipping ahead.
 */
using System;
using System.Linq;
using Xunit;

public class StartUpTests
{
	[Fact]
	public void LogoFadesInAndOutThenTheTitleComesUpWithMusicAndBanner ()
	{
		GameRun game = new GameRun ();
		// The logo starts at alpha 0 and stands at 0.5 two seconds later.
		Assert.Equal ("0", game.Element ("LogoScreen_TheWeldelinCompany.TMGUITexture")[5]);
		game.Do ("wait 2");
		Assert.Equal ("0.5", game.Element ("LogoScreen_TheWeldelinCompany.TMGUITexture")[5]);
		// Frame by frame, a letter and the copyright notice each pass through alphas between 0 and
		// the 0.5 they rest at.
		Func<string, bool> fading = name => { string[] element = game.Element ("SplashScreen." + name); return element != null && float.Parse (element[5]) > 0.1f && float.Parse (element[5]) < 0.5f; };
		bool letterFaded = false, copyrightFaded = false;
		string output = "";
		// 180 steps of 0.0167 seconds cover about three seconds, sampling after each step so a
		// passing fade is caught.
		for (int frame = 0; frame < 180; frame++)
		{
			output += game.Do ("wait 0.0167");
			letterFaded |= fading ("Letter1_C_GUITexture");
			copyrightFaded |= fading ("CopyrightNoticeGUITexture");
		}
		Assert.True (letterFaded);
		Assert.True (copyrightFaded);
		Assert.Contains ("Play SplashScreenBgMusic", output);
		Assert.False (game.Shows ("LogoScreen_TheWeldelinCompany.TheGUITexture"));
		foreach (string name in new[] { "Letter1_C_GUITexture", "Letter8_Y_GUITexture", "PlayButtonGUITexture", "LeaderboardsButtonGUITexture", "CreditsButtonGUITexture", "QuitButtonGUITexture", "CopyrightNoticeGUITexture" })
		{
			Assert.Equal ("0.5", game.Element ("SplashScreen." + name)[5]);
		}
		string[] banner = game.Element ("SplashScreen.MessageBox_ScreenBottom_GUITexture");
		// Field 0 plus half of field 2 must come to 640 within one decimal, and field 7 names the
		// banner image.
		Assert.Equal (640f, float.Parse (banner[0]) + float.Parse (banner[2]) / 2, 1);
		Assert.EndsWith ("stubs/banner/image.png", banner[7]);
	}

	[Fact]
	public void AKeySkipsTheLogoToItsFadeOutAndTheTitleToTheEndOfItsIntro ()
	{
		GameRun game = new GameRun ();
		// The first key jumps the logo to its fade-out, so half a second later the title letters
		// are still at alpha 0; the second key ends the title intro, leaving letters and notice at
		// 0.5 and the banner at 172.
		game.Do ("key space", "wait 0.5");
		Assert.Equal ("0", game.Element ("SplashScreen.Letter1_C_GUITexture")[5]);
		game.Do ("key space", "wait 0.2");
		Assert.Equal ("0.5", game.Element ("SplashScreen.Letter8_Y_GUITexture")[5]);
		Assert.Equal ("0.5", game.Element ("SplashScreen.CopyrightNoticeGUITexture")[5]);
		Assert.Equal ("172", game.Element ("SplashScreen.MessageBox_ScreenBottom_GUITexture")[0]);
	}
}
