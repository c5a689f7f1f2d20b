/// <summary>
/// Starts a new one-minute-mode game and hides the times-up screen, but only when the game's
/// end-button window is open and that screen's buttons are active.
/// </summary>
public class TimesUpScreenPlayAgainButton : ButtonBase {
    protected override void DoButton() {
        if (CubistryGame.Instance.IsGameEndButtonActiveTime && TimesUpScreen.Instance.ButtonsActive) {
            Reset();
            CubistryGame.Instance.StartNewOneMinuteModeGame();
            TimesUpScreen.Instance.TurnOff();
            SoundManager.Instance.PlayMouseUp();
        }
    }
}
