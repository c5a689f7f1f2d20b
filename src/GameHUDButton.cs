/*
 * Base for HUD buttons: it runs the ButtonBase update only in a play or paused state, and only
 * while none of the won, new record, options, controls or pause screens is enabled.
 */
using UnityEngine;

public class GameHUDButton : ButtonBase
{
	protected override void Update()
	{
		if (CubistryGame.Instance.GameState == CubistryGame.gameStates.Paused || 
			CubistryGame.Instance.GameState == CubistryGame.gameStates.PuzzleMode_Play || 
			CubistryGame.Instance.GameState == CubistryGame.gameStates.CubeAttackMode_Play || 
			CubistryGame.Instance.GameState == CubistryGame.gameStates.OneMinuteMode_Play)
		{
			if (WonScreen.Instance.enabled == false && 
				NewRecordScreen.Instance.enabled == false && 
				OptionsScreen.Instance.enabled == false && 
				ControlsScreen.Instance.enabled == false && 
				PauseScreen.Instance.enabled == false)
			{
				base.Update();
			}
		}		
	}
	
	
	
	
	
}
