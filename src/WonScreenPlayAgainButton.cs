/// <summary>
/// Starts a new puzzle-mode game and hides the won screen, if the end-button window is open and the
/// won screen's buttons are active.
/// </summary>
public class WonScreenPlayAgainButton : ButtonBase {
    protected override void DoButton() {
        if (CubistryGame.Instance.IsGameEndButtonActiveTime && WonScreen.Instance.ButtonsActive) {
            Reset();
            CubistryGame.Instance.StartNewPuzzleModeGame();
            WonScreen.Instance.TurnOff();
            SoundManager.Instance.PlayMouseUp();
        }
    }
}
