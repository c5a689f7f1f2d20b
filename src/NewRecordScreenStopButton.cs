/*
 * Clears the game, starts the wait before the splash screen returns, and hides the new record
 * screen, under the same two activity checks.
 */
using UnityEngine;

public class NewRecordScreenStopButton : ButtonBase
{
	protected override void DoButton()
	{
		if (CubistryGame.Instance.IsGameEndButtonActiveTime == true && NewRecordScreen.Instance.ButtonsActive == true)
		{
			Reset();
			CubistryGame.Instance.ClearGame();
			CubistryGame.Instance.StartWaitBeforeSplashScreenOn();
			NewRecordScreen.Instance.TurnOff();
	
			SoundManager.Instance.PlayMouseUp();
		}
	}
	
	
}
