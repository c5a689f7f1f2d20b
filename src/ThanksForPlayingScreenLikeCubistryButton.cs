/*
 * While the thanks-for-playing screen's buttons are active, a press plays the release sound, opens
 * an external social page, then quits the application.
 */
using UnityEngine;

public class ThanksForPlayingScreenLikeCubistryButton : ButtonBase {
    protected override void DoButton() {
        if (ThanksForPlayingScreen.Instance.ButtonsActive) {
            Reset();
            SoundManager.Instance.PlayMouseUp();
            Application.OpenURL("http://www.facebook.com/ExampleCubeGame");
            Application.Quit();
        }
    }
}
