/*
 * When the splash screen's buttons are active, resets this button, shows CreditsScreen, hides the
 * splash screen and plays the mouse-up sound.
 */
using UnityEngine;

public class SplashScreenCreditsButton : ButtonBase {

	protected override void DoButton () {
		if (SplashScreen.Instance.ButtonsActive) {
			Reset ();
			CreditsScreen.Instance.TurnOn();
      SplashScreen.Instance.TurnOff();
      SoundManager.Instance.PlayMouseUp();
		} // if
	}
  
} // SplashScreenCreditsButton
