/*
 * Advances the new record screen to recording the score, once the end-game window and its buttons
 * are active.
 */
using UnityEngine;

public class NewRecordScreenNextButton : ButtonBase
{

	protected override void DoButton()
	{
		if (CubistryGame.Instance.IsGameEndButtonActiveTime == true && NewRecordScreen.Instance.ButtonsActive == true)
		{
			Reset();
			NewRecordScreen.Instance.TurnOn_RecordScore();
	
			SoundManager.Instance.PlayMouseUp();
		}
	}
	
	
}
