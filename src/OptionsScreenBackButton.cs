/*
 * Returns from the options screen to the pause screen. Clicks made while the options buttons are
 * inactive are ignored.
 */
using UnityEngine;

public class OptionsScreenBackButton : ButtonBase {
	//************************************************************************** Methods (EventHandler DoButton)
	protected override void DoButton() {
		if (OptionsScreen.Instance.ButtonsActive) {
			Reset();
			SoundManager.Instance.PlayMouseUp();
			OptionsScreen.Instance.TurnOff();
			PauseScreen.Instance.TurnOn();
		}
	}
	//**************************************************************************
}
