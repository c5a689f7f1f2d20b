/*
 * Swaps the pause screen for the controls screen when the pause buttons are active. It opens
 * ControlsScreen before hiding the pause screen, then plays the click sound.
 */
using UnityEngine;

public class PauseScreenControlsButton : ButtonBase {
	//************************************************************************** Methods (EventHandler DoButton)
	protected override void DoButton() {
		if (PauseScreen.Instance.ButtonsActive) {
			Reset();
			ControlsScreen.Instance.TurnOn(false);
			PauseScreen.Instance.TurnOff();
			SoundManager.Instance.PlayMouseUp();
		}
	}
	//**************************************************************************
}
