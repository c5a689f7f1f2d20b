/*
 * Resumes play from the pause menu by hiding the pause screen and lifting the pause for the
 * current game type. It acts only while the pause buttons are active.
 */
using UnityEngine;

public class PauseScreenResumeButton : ButtonBase {
	//************************************************************************** Methods (EventHandler DoButton)
	protected override void DoButton() {
		if (PauseScreen.Instance.ButtonsActive) {
			Reset();
			PauseScreen.Instance.TurnOff();
			CubistryGame.Instance.UnpauseBasedOnGametype();
			SoundManager.Instance.PlayMouseUp();
		}
	}
	//**************************************************************************
}
