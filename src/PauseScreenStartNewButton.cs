/*
 * Starts a new game of the current type from the pause menu, then hides the pause screen. Clicks
 * made while the pause buttons are inactive do nothing.
 */
using UnityEngine;

public class PauseScreenStartNewButton : ButtonBase {
	//************************************************************************** Methods (EventHandler DoButton)
	protected override void DoButton() {
		if (PauseScreen.Instance.ButtonsActive) {
			Reset();
			CubistryGame.Instance.StartNewGameBasedOnGametype();
			PauseScreen.Instance.TurnOff();
		}
	}
	//**************************************************************************
}
