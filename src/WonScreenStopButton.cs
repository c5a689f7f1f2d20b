/// <summary>
/// Returns from the won screen toward the splash screen: clears the game, starts the pre-splash
/// wait, then turns the won screen off, under the same guards.
/// </summary>
public class WonScreenStopButton : ButtonBase {
    protected override void DoButton() {
        if (CubistryGame.Instance.IsGameEndButtonActiveTime && WonScreen.Instance.ButtonsActive) {
            Reset();
            CubistryGame.Instance.ClearGame();
            CubistryGame.Instance.StartWaitBeforeSplashScreenOn();
            WonScreen.Instance.TurnOff();
            SoundManager.Instance.PlayMouseUp();
        }
    }
}
