/*
 * When the controls screen accepts input, plays the click sound and replaces that screen with the
 * pause screen.
 */
using UnityEngine;

public class ControlsScreenBackButton : ButtonBase
{
	////////////////////////////
	//// METHODS
	////////////////////////////
	
	override protected void DoButton ()
	{
		if ( ControlsScreen.Instance.ButtonsActive )
		{
			Reset ();
			
			SoundManager.Instance.PlayMouseUp ();
			
			ControlsScreen.Instance.TurnOff ();
			PauseScreen.Instance.TurnOn ();
		}
	}
}
