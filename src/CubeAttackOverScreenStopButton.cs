/*
 * Clears the game, starts the wait before the splash screen returns, and hides the cube attack
 * over screen, under the same two activity checks.
 */
using UnityEngine;

public class CubeAttackOverScreenStopButton : ButtonBase
{
	protected override void DoButton()
	{
		if (CubistryGame.Instance.IsGameEndButtonActiveTime == true && CubeAttackOverScreen.Instance.ButtonsActive == true)
		{
			Reset();
			CubistryGame.Instance.ClearGame();
			CubistryGame.Instance.StartWaitBeforeSplashScreenOn();
			CubeAttackOverScreen.Instance.TurnOff();
	
			SoundManager.Instance.PlayMouseUp();
		}
	}
	
	
}
