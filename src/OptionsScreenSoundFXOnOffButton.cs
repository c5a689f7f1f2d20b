/*
 * Toggles sound effects from the options screen and keeps its on and off textures matched to
 * SoundManager's PlaySoundFX. The textures are synced at Start and after each click.
 */
using UnityEngine;

public class OptionsScreenSoundFXOnOffButton : ButtonBase {
	private void Start() {
		SwitchButtonText();
	}
	//************************************************************************** Methods (SwitchButtonText)
	private void SwitchButtonText() {
		if (SoundManager.Instance.PlaySoundFX) {
			OptionsScreen.Instance.TurnSoundFXOnButtonGUITexture.gameObject.SetActive(false);
			OptionsScreen.Instance.TurnSoundFXOffButtonGUITexture.gameObject.SetActive(true);
		} else {
			OptionsScreen.Instance.TurnSoundFXOnButtonGUITexture.gameObject.SetActive(true);
			OptionsScreen.Instance.TurnSoundFXOffButtonGUITexture.gameObject.SetActive(false);
		}
	}
	//************************************************************************** Methods (EventHandler DoButton)
	protected override void DoButton() {
		if (OptionsScreen.Instance.ButtonsActive) {
			Reset();
			// Toggling first lets SwitchButtonText read the new value.
			SoundManager.Instance.TogglePlaySoundFX();
			SoundManager.Instance.PlayMouseUp();
			SwitchButtonText();
			OptionsScreen.Instance.Reset();
		}
	}
	//**************************************************************************
}
