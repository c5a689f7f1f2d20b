/*
 * When the controls screen accepts input, closes it, resumes play according to the current game
 * type and plays the click sound.
 */
using UnityEngine;

public class ControlsScreenPlayButton : ButtonBase
{
	////////////////////////////
	//// METHODS
	////////////////////////////
	
	override protected void DoButton ()
	{
		if ( ControlsScreen.Instance.ButtonsActive )
		{
			Reset ();
			
			ControlsScreen.Instance.TurnOff ();
			
			CubistryGame.Instance.UnpauseBasedOnGametype ();
			
			SoundManager.Instance.PlayMouseUp ();
		}
	}
}
