/*
 * Once the mode-choice screen's buttons are active, restores this button's color, reports the One
 * Minute choice and plays the click sound.
 */
using UnityEngine;

public class ChooseModeScreenOneMinuteModeButton : ButtonBase
{	
	////////////////////////////
	//// METHODS
	////////////////////////////
	
	override protected void DoButton ()
	{
		if ( ChooseModeScreen.Instance.ButtonsActive )
		{
			Reset ();
			
			ChooseModeScreen.Instance.OneMinuteModeButtonPressed ();
			SoundManager.Instance.PlayMouseUp ();
		}
	}
}
