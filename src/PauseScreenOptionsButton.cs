/*
 * Swaps the pause screen for the options screen when the pause buttons are active. It opens the
 * options screen first, then hides the pause screen and plays the click sound.
 */
using UnityEngine;

public class PauseScreenOptionsButton : ButtonBase {
	//************************************************************************** Methods (EventHandler DoButton)
	protected override void DoButton() {
		if (PauseScreen.Instance.ButtonsActive) {
			Reset();
			OptionsScreen.Instance.TurnOn();
			PauseScreen.Instance.TurnOff();
			SoundManager.Instance.PlayMouseUp();
		}
	}
	//**************************************************************************
}
