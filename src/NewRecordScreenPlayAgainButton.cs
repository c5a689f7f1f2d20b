/*
 * Starts a new game of the current type and hides the new record screen, but only when both
 * activity checks pass.
 */
using UnityEngine;

public class NewRecordScreenPlayAgainButton : ButtonBase
{
	protected override void DoButton()
	{
		if (CubistryGame.Instance.IsGameEndButtonActiveTime == true && NewRecordScreen.Instance.ButtonsActive == true)
		{
			Reset();
			CubistryGame.Instance.StartNewGameBasedOnGametype();
			NewRecordScreen.Instance.TurnOff();
	
			SoundManager.Instance.PlayMouseUp();
		}
	}
	
	
}
