/// <summary>
/// Once the thanks-for-playing screen's buttons are active, plays the release sound and swaps that
/// screen for the goodbye screen.
/// </summary>
public class ThanksForPlayingScreenExitButton : ButtonBase {
    protected override void DoButton() {
        if (ThanksForPlayingScreen.Instance.ButtonsActive) {
            Reset();
            SoundManager.Instance.PlayMouseUp();
            ByeByeScreen.Instance.TurnOn();
            ThanksForPlayingScreen.Instance.TurnOff();
        }
    }
}
