/*
 * Toggles a messages flag kept on CubistryGame from the options screen. It mirrors that flag in a
 * pair of on and off textures, synced at Start and again after every toggle.
 */
using UnityEngine;

public class OptionsScreenWeldelinCompanyMsgsOnOffButton : ButtonBase {
	private void Start() {
		SwitchButtonText();
	}
	//************************************************************************** Methods (SwitchButtonText)
	private void SwitchButtonText() {
		if (CubistryGame.Instance.ShowWeldelinCompanyMsgs) {
			OptionsScreen.Instance.TurnWeldelinCompanyMsgsOnButtonGUITexture.gameObject.SetActive(false);
			OptionsScreen.Instance.TurnWeldelinCompanyMsgsOffButtonGUITexture.gameObject.SetActive(true);
		} else {
			OptionsScreen.Instance.TurnWeldelinCompanyMsgsOnButtonGUITexture.gameObject.SetActive(true);
			OptionsScreen.Instance.TurnWeldelinCompanyMsgsOffButtonGUITexture.gameObject.SetActive(false);
		}
	}
	//************************************************************************** Methods (EventHandler DoButton)
	protected override void DoButton() {
		if (OptionsScreen.Instance.ButtonsActive) {
			Reset();
			// Toggling before SwitchButtonText keeps the textures matched to the new state.
			CubistryGame.Instance.ToggleShowWeldelinCompanyMsgs();
			SwitchButtonText();
			OptionsScreen.Instance.Reset();
		}
	}
	//**************************************************************************
}
