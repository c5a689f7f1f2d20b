/*
 * While the thanks-for-playing screen's buttons are active, a press opens a share page with a
 * prefilled message about the game, then quits.
 */
using UnityEngine;

public class ThanksForPlayingScreenTweetButton : ButtonBase {
    protected override void DoButton() {
        if (ThanksForPlayingScreen.Instance.ButtonsActive) {
            Reset();
            SoundManager.Instance.PlayMouseUp();
            // The message is already percent-encoded (%20 for spaces, %23 for hashtags), so it
            // goes into the query string unchanged.
            Application.OpenURL("https://twitter.com/intent/tweet?text=Check%20out%20Cubistry!%20It's%20a%20lot%20of%20fun!%20http://studio.example/games/cubistry%20%23videogames%20%23casualgames%20%23puzzlegames%20%23cubistry");
            Application.Quit();
        }
    }
}
