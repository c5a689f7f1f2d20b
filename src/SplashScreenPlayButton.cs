/*
 * When the splash screen's buttons are active, resets this button, hides the splash screen, shows
 * ChooseModeScreen and plays the mouse-up sound.
 */
using UnityEngine;

public class SplashScreenPlayButton : ButtonBase {

	protected override void DoButton () {
		if (SplashScreen.Instance.ButtonsActive) {
			Reset ();
			SplashScreen.Instance.TurnOff();
      ChooseModeScreen.Instance.TurnOn();
      SoundManager.Instance.PlayMouseUp();
		} // if
	}
  
} // SplashScreenPlayButton
