/// <summary>
/// Under the same two guards as the play-again button, clears the game, starts the wait that leads
/// back to the splash screen, then hides the times-up screen.
/// </summary>
public class TimesUpScreenStopButton : ButtonBase {
    protected override void DoButton() {
        if (CubistryGame.Instance.IsGameEndButtonActiveTime && TimesUpScreen.Instance.ButtonsActive) {
            Reset();
            CubistryGame.Instance.ClearGame();
            CubistryGame.Instance.StartWaitBeforeSplashScreenOn();
            TimesUpScreen.Instance.TurnOff();
            SoundManager.Instance.PlayMouseUp();
        }
    }
}
