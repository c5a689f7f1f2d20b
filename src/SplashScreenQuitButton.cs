/*
 * When the splash screen's buttons are active, resets this button, shows ThanksForPlayingScreen,
 * hides the splash screen and plays the mouse-up sound.
 */
using UnityEngine;

public class SplashScreenQuitButton : ButtonBase {

	protected override void DoButton () {
		if (SplashScreen.Instance.ButtonsActive) {
			Reset ();
			ThanksForPlayingScreen.Instance.TurnOn();
      SplashScreen.Instance.TurnOff();
      SoundManager.Instance.PlayMouseUp();
		} // if
	}
  
} // SplashScreenQuitButton
