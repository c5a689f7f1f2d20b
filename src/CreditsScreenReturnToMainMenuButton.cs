/*
 * Closes the credits and shows the splash screen again, keeping its timer, only while the credits
 * buttons are active.
 */
using UnityEngine;

public class CreditsScreenReturnToMainMenuButton : ButtonBase
{
	protected override void DoButton()
	{
		if (CreditsScreen.Instance.ButtonsActive == true)
		{
			Reset();
			SplashScreen.Instance.TurnOn_PreserveTimer();
			CreditsScreen.Instance.TurnOff();

			SoundManager.Instance.PlayMouseUp();
		}
	}
	
	
}
