/*
 * Starts a new game of the current type and hides the cube attack over screen, but only when both
 * activity checks pass.
 */
using UnityEngine;

public class CubeAttackOverScreenPlayAgainButton : ButtonBase
{
	protected override void DoButton()
	{
		if (CubistryGame.Instance.IsGameEndButtonActiveTime == true && CubeAttackOverScreen.Instance.ButtonsActive == true)
		{
			Reset();
			CubistryGame.Instance.StartNewGameBasedOnGametype();
			CubeAttackOverScreen.Instance.TurnOff();
	
			SoundManager.Instance.PlayMouseUp();
		}
	}
	
	
}
