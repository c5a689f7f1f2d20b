/*
 * Once the mode-choice screen's buttons are active, restores this button's color, reports the Cube
 * Attack choice and plays the click sound.
 */
using UnityEngine;

public class ChooseModeScreenCubeAttackModeButton : ButtonBase
{
	////////////////////////////
	//// METHODS
	////////////////////////////
	
	override protected void DoButton ()
	{
		if ( ChooseModeScreen.Instance.ButtonsActive )
		{
			Reset ();
			
			ChooseModeScreen.Instance.CubeAttackModeButtonPressed ();
			SoundManager.Instance.PlayMouseUp ();
		}
	}
}
