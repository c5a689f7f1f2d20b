/*
 * While the thanks-for-playing screen's buttons are active, a press plays the release sound, opens
 * an external profile page, then quits the application.
 */
using UnityEngine;

public class ThanksForPlayingScreenFollowCubistryButton : ButtonBase {
    protected override void DoButton() {
        if (ThanksForPlayingScreen.Instance.ButtonsActive) {
            Reset();
            SoundManager.Instance.PlayMouseUp();
            Application.OpenURL("https://twitter.com/ExampleGameStudio");
            Application.Quit();
        }
    }
}
