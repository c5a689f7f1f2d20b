/*
 * Ends play from the pause menu by clearing the game and starting the wait before the splash
 * screen, then hides the pause screen. It acts only while the pause buttons are active.
 */
using UnityEngine;

public class PauseScreenStopButton : ButtonBase {
	//************************************************************************** Methods (EventHandler DoButton)
	protected override void DoButton() {
		if (PauseScreen.Instance.ButtonsActive) {
			Reset();
			CubistryGame.Instance.ClearGame();
			CubistryGame.Instance.StartWaitBeforeSplashScreenOn();
			PauseScreen.Instance.TurnOff();
		}
	}
	//**************************************************************************
}
