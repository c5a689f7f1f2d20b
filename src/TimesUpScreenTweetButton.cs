/*
 * Shares the one-minute result as a prefilled message, guarded like the other times-up buttons;
 * unlike the thanks-for-playing share buttons, it does not quit.
 */
using UnityEngine;

public class TimesUpScreenTweetButton : ButtonBase {
    protected override void DoButton() {
        if (CubistryGame.Instance.IsGameEndButtonActiveTime && TimesUpScreen.Instance.ButtonsActive) {
            Reset();
            SoundManager.Instance.PlayMouseUp();
            // The cleared-cube count is joined in as plain digits between encoded text pieces.
            Application.OpenURL("https://twitter.com/intent/tweet?text=I%20cleared%20" + CubistryGame.Instance.NumClearedCubes + "%20cubes%20in%20one%20minute!%20http://studio.example/games/cubistry");
        }
    }
}
