/*
 * Once the mode-choice screen's buttons are active, restores this button's color, reports the
 * Puzzle choice and plays the click sound.
 */
using UnityEngine;

public class ChooseModeScreenPuzzleModeButton : ButtonBase
{
	////////////////////////////
	//// METHODS
	////////////////////////////
	
	override protected void DoButton ()
	{
		if ( ChooseModeScreen.Instance.ButtonsActive )
		{
			Reset ();
			
			ChooseModeScreen.Instance.PuzzleModeButtonPressed ();
			SoundManager.Instance.PlayMouseUp ();
		}
	}
}
