/*
 * While splash screen buttons are active, opens the GameCircle leaderboards overlay and plays the
 * mouse-up sound, leaving the splash screen shown.
 */
using UnityEngine;

public class SplashScreenLeaderboardsButton : ButtonBase {

  protected override void DoButton () {
    if (SplashScreen.Instance.ButtonsActive) {
      GameCircle.showLeaderboardsOverlay();
      SoundManager.Instance.PlayMouseUp();
    } // if
  }

} // SplashScreenLeaderboardsButton
