/*
 * Toggles whether timers are shown, using a flag kept on CubistryGame rather than SoundManager. It
 * keeps the options screen's on and off textures matched to that flag at Start and after each
 * click.
 */
using UnityEngine;

public class OptionsScreenTimersOnOffButton : ButtonBase {
	private void Start() {
		SwitchButtonText();
	}
	//************************************************************************** Methods (SwitchButtonText)
	private void SwitchButtonText() {
		if (CubistryGame.Instance.ShowTimers) {
			OptionsScreen.Instance.TurnTimersOnButtonGUITexture.gameObject.SetActive(false);
			OptionsScreen.Instance.TurnTimersOffButtonGUITexture.gameObject.SetActive(true);
		} else {
			OptionsScreen.Instance.TurnTimersOnButtonGUITexture.gameObject.SetActive(true);
			OptionsScreen.Instance.TurnTimersOffButtonGUITexture.gameObject.SetActive(false);
		}
	}
	//************************************************************************** Methods (EventHandler DoButton)
	protected override void DoButton() {
		if (OptionsScreen.Instance.ButtonsActive) {
			Reset();
			// The flag must change before the textures are re-synced, or they would lag one click
			// behind.
			CubistryGame.Instance.ToggleShowTimers();
			SoundManager.Instance.PlayMouseUp();
			SwitchButtonText();
			OptionsScreen.Instance.Reset();
		}
	}
	//**************************************************************************
}
