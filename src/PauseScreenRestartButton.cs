/*
 * Restarts the current mode from the pause menu. It hides the pause screen, lifts the pause for
 * the current game type, restarts that mode and plays the click sound.
 */
using UnityEngine;

public class PauseScreenRestartButton : ButtonBase {
	//************************************************************************** Methods (EventHandler DoButton)
	protected override void DoButton() {
		if (PauseScreen.Instance.ButtonsActive) {
			Reset();
			PauseScreen.Instance.TurnOff();
			CubistryGame.Instance.UnpauseBasedOnGametype();
			CubistryGame.Instance.RestartBasedOnGametypeFromPause();
			SoundManager.Instance.PlayMouseUp();
		}
	}
	//**************************************************************************
}
