/*
 * Opens a prefilled Twitter tweet page that shares a new record time. It uses the same gate as the
 * score button: the game-end button window must be open and the new-record screen's buttons must
 * be active.
 */
using UnityEngine;

public class NewRecordScreenTweetRecordTimeButton : ButtonBase {
	//************************************************************************** Methods (EventHandler DoButton)
	protected override void DoButton() {
		if (CubistryGame.Instance.IsGameEndButtonActiveTime && NewRecordScreen.Instance.ButtonsActive) {
			Reset();
			SoundManager.Instance.PlayMouseUp();
			
			// Only puzzle and cube attack modes have a case, so in any other state, one-minute
			// mode included, the click only resets and plays the sound. Both messages take their
			// time text from ReturnFormattedPlayTimeForTwitter(true).
			switch (CubistryGame.Instance.GameState) {
			case CubistryGame.gameStates.PuzzleMode_Won:
				Application.OpenURL("https://twitter.com/intent/tweet?text=I%20set%20a%20new%20puzzle%20mode%20record%20time%20in%20%23cubistry!%20" +
									CubistryGame.Instance.ReturnFormattedPlayTimeForTwitter(true) +
									"!%20http://weldelin.com/games/cubistry");
				break;
			case CubistryGame.gameStates.CubeAttackMode_Ended:
				Application.OpenURL("https://twitter.com/intent/tweet?text=I%20set%20a%20new%20cube%20attack%20mode%20record%20time%20in%20%23cubistry!%20" +
									CubistryGame.Instance.ReturnFormattedPlayTimeForTwitter(true) +
									"!%20http://weldelin.com/games/cubistry");
				break;
			}
		}
	}
	//**************************************************************************
}
