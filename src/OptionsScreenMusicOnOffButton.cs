/*
 * Toggles background music from the options screen and keeps its two button textures in step with
 * SoundManager's flag. The textures are synced once in Start and again after each toggle.
 */
using UnityEngine;

public class OptionsScreenMusicOnOffButton : ButtonBase {
	private void Start() {
		SwitchButtonText();
	}
	//************************************************************************** Methods (SwitchButtonText)
	private void SwitchButtonText() {
		if (SoundManager.Instance.PlayBgMusic) {
			OptionsScreen.Instance.TurnMusicOnButtonGUITexture.gameObject.SetActive(false);
			OptionsScreen.Instance.TurnMusicOffButtonGUITexture.gameObject.SetActive(true);
		} else {
			OptionsScreen.Instance.TurnMusicOnButtonGUITexture.gameObject.SetActive(true);
			OptionsScreen.Instance.TurnMusicOffButtonGUITexture.gameObject.SetActive(false);
		}
	}
	//************************************************************************** Methods (EventHandler DoButton)
	protected override void DoButton() {
		if (OptionsScreen.Instance.ButtonsActive) {
			Reset();
			// The flag must flip before SwitchButtonText runs, or the textures would show the old
			// state.
			SoundManager.Instance.TogglePlayBgMusic();
			SoundManager.Instance.PlayMouseUp();
			SwitchButtonText();
			OptionsScreen.Instance.Reset();
		}
	}
	//**************************************************************************
}
