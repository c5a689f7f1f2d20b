/*
 * Opens a prefilled Twitter tweet page that shares the record just set, with wording that depends
 * on which mode ended. It acts only while the game-end button window is open and the new-record
 * screen's buttons are active. It then plays the click sound and picks the message from
 * CubistryGame's current state.
 */
using UnityEngine;

public class NewRecordScreenTweetRecordScoreButton : ButtonBase {
	//************************************************************************** Methods (EventHandler DoButton)
	protected override void DoButton() {
		if (CubistryGame.Instance.IsGameEndButtonActiveTime && NewRecordScreen.Instance.ButtonsActive) {
			Reset();
			SoundManager.Instance.PlayMouseUp();
			
			// The text is percent-encoded: %20 is a space and %23 a hash sign. For example, a
			// puzzle record of 1200 yields "...record score in #cubistry! 1200 points!" followed
			// by the game link. A state without a case opens nothing, though the sound has already
			// played.
			switch (CubistryGame.Instance.GameState) {
			case CubistryGame.gameStates.PuzzleMode_Won:
				Application.OpenURL("https://twitter.com/intent/tweet?text=I%20set%20a%20new%20puzzle%20mode%20record%20score%20in%20%23cubistry!%20" +
									CubistryGame.Instance.RecordPuzzleModeScore.ToString() +
									"%20points!%20http://weldelin.com/games/cubistry");
				break;
			case CubistryGame.gameStates.CubeAttackMode_Ended:
				Application.OpenURL("https://twitter.com/intent/tweet?text=I%20set%20a%20new%20cube%20attack%20mode%20record%20score%20in%20%23cubistry!%20" +
									CubistryGame.Instance.RecordCubeAttackModeScore.ToString() +
									"%20points!%20http://weldelin.com/games/cubistry");
				break;
			// One-minute mode shares its cleared-cube count rather than points.
			case CubistryGame.gameStates.OneMinuteMode_Finished :
				Application.OpenURL("https://twitter.com/intent/tweet?text=I%20set%20a%20new%20one%20minute%20mode%20record%20in%20%23cubistry!%20" +
									CubistryGame.Instance.RecordOneMinuteModeClearedCubes.ToString() +
									"%20cleared%20cubes!%20http://weldelin.com/games/cubistry");
				break;
			}
		}
	}
	//**************************************************************************
}
