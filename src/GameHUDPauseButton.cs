/*
 * Toggles pause from the HUD: in a play state it shows the pause screen and remembers that state,
 * and when paused it hides the screen and restores it.
 */
using UnityEngine;

public class GameHUDPauseButton : GameHUDButton
{
	protected override void DoButton()
	{
		Reset();
		
		if (CubistryGame.Instance.GameState == CubistryGame.gameStates.PuzzleMode_Play || 
			CubistryGame.Instance.GameState == CubistryGame.gameStates.CubeAttackMode_Play || 
			CubistryGame.Instance.GameState == CubistryGame.gameStates.OneMinuteMode_Play)
		{
			PauseScreen.Instance.TurnOn();
			// This is saved before GameState is overwritten so that unpausing returns to the same
			// mode.
			CubistryGame.Instance.PausedGameState = CubistryGame.Instance.GameState;
			CubistryGame.Instance.GameState = CubistryGame.gameStates.Paused;
			
			SoundManager.Instance.PlayMouseUp();
		}
		else
		if (CubistryGame.Instance.GameState == CubistryGame.gameStates.Paused)
		{
			PauseScreen.Instance.TurnOff();
			CubistryGame.Instance.GameState = CubistryGame.Instance.PausedGameState;
				
			SoundManager.Instance.PlayMouseUp();
		}
	}
	
	
}
