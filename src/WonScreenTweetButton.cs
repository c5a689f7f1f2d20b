/*
 * Shares a puzzle-mode win, with its play time and score, as a prefilled message without quitting,
 * when the end-button window and won-screen buttons are active.
 */
using UnityEngine;

public class WonScreenTweetButton : ButtonBase {
    protected override void DoButton() {
        if (CubistryGame.Instance.IsGameEndButtonActiveTime && WonScreen.Instance.ButtonsActive) {
            Reset();
            SoundManager.Instance.PlayMouseUp();
            // The play time comes from the game's formatter called with false, and the score is
            // appended as its plain numeric text.
            Application.OpenURL("https://twitter.com/intent/tweet?text=I%20won%20a%20game%20of%20%23cubistry%20in" + CubistryGame.Instance.ReturnFormattedPlayTimeForTwitter(false) + "%20with%20" + CubistryGame.Instance.CurrentScore + "%20points!%20http://studio.example/games/cubistry");
        }
    }
}
