/*
 * Creates the whole scene by code, assets first: BuildAssets registers the cube and particle
 * prefabs, and Build then puts the game, the sound manager, the music source and every screen on
 * one Game object and fills each component's fields with the objects it will drive. Every GUI
 * object comes from Element, which places an inactive blank texture. Button, HUDButton, Overlay,
 * LogoPiece and Banner each call Element, then add a script, change the scale or depth, or switch
 * the object back on. Sound prefabs come from SoundPlayer, and the crackle player must be made
 * before the three bang players that take it as their follow-up. The camera is made last, as the
 * child of a CameraRoot object.
 */
using UnityEngine;

/// <summary>
/// Builds the scene in code, as the editor's scene file would hold it: the Game object with the
/// game's and the screens' scripts, an object for every GUITexture and TextMesh they use, the
/// camera, and the cube, particle and sound prefabs registered as assets. Art and sound are blank
/// placeholders.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// Depths of the three kinds of GUITexture: screen elements 2, full-screen overlays 1, HUD
	/// buttons 0.
	/// </summary>
	private const float ELEMENT_Z = 2f;
	private const float OVERLAY_Z = 1f;
	private const float HUD_BUTTON_Z = 0f;
	/// <summary>
	/// Number of cube prefabs; BuildAssets numbers them from 1, so their names run from Cube001 to
	/// Cube054.
	/// </summary>
	private const int NUM_BASE_CUBES = 54;
	/// <summary>
	/// Clip lengths in seconds, turned into sample counts at SAMPLE_RATE by Clip.
	/// </summary>
	private const float SOUND_LENGTH = 0.5f;
	private const float MUSIC_LENGTH = 120f;
	private const int SAMPLE_RATE = 44100;

	public static void Build ()
	{
		// The prefabs are registered before the Game object exists, so they are in place before
		// any of its scripts is added and awoken.
		BuildAssets ();

		GameObject game = new GameObject ("Game");
		CubistryGame cubistryGame = game.AddComponent<CubistryGame> ();
		// Turned off right after it is added, as Disabled does for the screens, so the game's
		// per-frame work waits until it is enabled.
		cubistryGame.enabled = false;
		SoundManager soundManager = game.AddComponent<SoundManager> ();
		// The music source gets no clip here and does not play on awake; the two music clips go to
		// SoundManager's fields below.
		AudioSource music = game.AddComponent<AudioSource> ();
		music.loop = true;
		music.playOnAwake = false;
		// Of all the screens only the logo screen stays enabled; every other one is added through
		// Disabled.
		LogoScreen_TheWeldelinCompany logo = game.AddComponent<LogoScreen_TheWeldelinCompany> ();
		SplashScreen splash = Disabled<SplashScreen> (game);
		ChooseModeScreen chooseMode = Disabled<ChooseModeScreen> (game);
		ControlsScreen controls = Disabled<ControlsScreen> (game);
		OptionsScreen options = Disabled<OptionsScreen> (game);
		PauseScreen pause = Disabled<PauseScreen> (game);
		WonScreen won = Disabled<WonScreen> (game);
		TimesUpScreen timesUp = Disabled<TimesUpScreen> (game);
		CubeAttackOverScreen cubeAttackOver = Disabled<CubeAttackOverScreen> (game);
		NewRecordScreen newRecord = Disabled<NewRecordScreen> (game);
		CreditsScreen credits = Disabled<CreditsScreen> (game);
		ThanksForPlayingScreen thanks = Disabled<ThanksForPlayingScreen> (game);
		ByeByeScreen byeBye = Disabled<ByeByeScreen> (game);

		soundManager.SplashScreenBgMusic = Clip ("SplashScreenBgMusic", MUSIC_LENGTH);
		soundManager.GameBgMusic = Clip ("GameBgMusic", MUSIC_LENGTH);
		// The crackle player is kept in a local, not a SoundManager field, and has to exist before
		// the three bang players, which get it as their follow-up; every other player gets null.
		Transform crackle = SoundPlayer ("SoundPlayerFireworksCrackle", null);
		soundManager.SoundPlayerCubeMouseOver = SoundPlayer ("SoundPlayerCubeMouseOver", null);
		soundManager.SoundPlayerCubeSelected = SoundPlayer ("SoundPlayerCubeSelected", null);
		soundManager.SoundPlayerCubeDeactivated = SoundPlayer ("SoundPlayerCubeDeactivated", null);
		soundManager.SoundPlayerPop01 = SoundPlayer ("SoundPlayerPop01", null);
		soundManager.SoundPlayerPop02 = SoundPlayer ("SoundPlayerPop02", null);
		soundManager.SoundPlayerPop03 = SoundPlayer ("SoundPlayerPop03", null);
		soundManager.SoundPlayerPop04 = SoundPlayer ("SoundPlayerPop04", null);
		soundManager.SoundPlayerPop05 = SoundPlayer ("SoundPlayerPop05", null);
		soundManager.SoundPlayerPop06 = SoundPlayer ("SoundPlayerPop06", null);
		soundManager.SoundPlayerPop07 = SoundPlayer ("SoundPlayerPop07", null);
		soundManager.SoundPlayerPop08 = SoundPlayer ("SoundPlayerPop08", null);
		soundManager.SoundPlayerPop09 = SoundPlayer ("SoundPlayerPop09", null);
		soundManager.SoundPlayerFireworksBang01 = SoundPlayer ("SoundPlayerFireworksBang01", crackle);
		soundManager.SoundPlayerFireworksBang02 = SoundPlayer ("SoundPlayerFireworksBang02", crackle);
		soundManager.SoundPlayerFireworksBang03 = SoundPlayer ("SoundPlayerFireworksBang03", crackle);
		soundManager.SoundPlayerBoing01 = SoundPlayer ("SoundPlayerBoing01", null);
		soundManager.SoundPlayerMouseEnter = SoundPlayer ("SoundPlayerMouseEnter", null);
		soundManager.SoundPlayerMouseUp = SoundPlayer ("SoundPlayerMouseUp", null);

		// Each screen's elements stand in a column at x 0.5, top to bottom in field order; the
		// title's letters spell the name in a row above its column.
		logo.TheGUITexture = LogoPiece ("LogoScreen_TheWeldelinCompany.TheGUITexture", 0.8f);
		logo.WeldelinGUITexture = LogoPiece ("LogoScreen_TheWeldelinCompany.WeldelinGUITexture", 0.6f);
		logo.CompanyGUITexture = LogoPiece ("LogoScreen_TheWeldelinCompany.CompanyGUITexture", 0.4f);
		logo.TMGUITexture = LogoPiece ("LogoScreen_TheWeldelinCompany.TMGUITexture", 0.2f);

		// The eight letters stand 0.1 apart from x 0.15 to 0.85 at y 0.83, so the row is centred
		// on x 0.5 like the column below it.
		splash.Letter1_C_GUITexture = Element ("SplashScreen.Letter1_C_GUITexture", 0.15f, 0.83f);
		splash.Letter2_U_GUITexture = Element ("SplashScreen.Letter2_U_GUITexture", 0.25f, 0.83f);
		splash.Letter3_B_GUITexture = Element ("SplashScreen.Letter3_B_GUITexture", 0.35f, 0.83f);
		splash.Letter4_I_GUITexture = Element ("SplashScreen.Letter4_I_GUITexture", 0.45f, 0.83f);
		splash.Letter5_S_GUITexture = Element ("SplashScreen.Letter5_S_GUITexture", 0.55f, 0.83f);
		splash.Letter6_T_GUITexture = Element ("SplashScreen.Letter6_T_GUITexture", 0.65f, 0.83f);
		splash.Letter7_R_GUITexture = Element ("SplashScreen.Letter7_R_GUITexture", 0.75f, 0.83f);
		splash.Letter8_Y_GUITexture = Element ("SplashScreen.Letter8_Y_GUITexture", 0.85f, 0.83f);
		splash.TrademarkNoticeGUITexture = Element ("SplashScreen.TrademarkNoticeGUITexture", 0.5f, 0.68f);
		// The four splash buttons step down by 0.08, from 0.6 to 0.36, each with its own click
		// script on the same object as its texture.
		splash.PlayButtonGUITexture = Button<SplashScreenPlayButton> ("SplashScreen.PlayButtonGUITexture", 0.6f);
		splash.LeaderboardsButtonGUITexture = Button<SplashScreenLeaderboardsButton> ("SplashScreen.LeaderboardsButtonGUITexture", 0.52f);
		splash.QuitButtonGUITexture = Button<SplashScreenQuitButton> ("SplashScreen.QuitButtonGUITexture", 0.44f);
		splash.CreditsButtonGUITexture = Button<SplashScreenCreditsButton> ("SplashScreen.CreditsButtonGUITexture", 0.36f);
		splash.CopyrightNoticeGUITexture = Element ("SplashScreen.CopyrightNoticeGUITexture", 0.5f, 0.28f);
		splash.MessageBox_ScreenBottom_GUITexture = Banner ("SplashScreen.MessageBox_ScreenBottom_GUITexture", 0.1f);

		chooseMode.PleaseChooseAModeGUITexture = Element ("ChooseModeScreen.PleaseChooseAModeGUITexture", 0.5f, 0.75f);
		chooseMode.PuzzleModeButtonGUITexture = Button<ChooseModeScreenPuzzleModeButton> ("ChooseModeScreen.PuzzleModeButtonGUITexture", 0.55f);
		chooseMode.CubeAttackModeButtonGUITexture = Button<ChooseModeScreenCubeAttackModeButton> ("ChooseModeScreen.CubeAttackModeButtonGUITexture", 0.45f);
		chooseMode.OneMinuteModeButtonGUITexture = Button<ChooseModeScreenOneMinuteModeButton> ("ChooseModeScreen.OneMinuteModeButtonGUITexture", 0.35f);

		controls.BgOverlayGUITexture = Overlay ("ControlsScreen.BgOverlayGUITexture");
		controls.ControlsGUITexture = Element ("ControlsScreen.ControlsGUITexture", 0.5f, 0.88f);
		controls.RotateCubesGUITexture = Element ("ControlsScreen.RotateCubesGUITexture", 0.5f, 0.76f);
		controls.SwipeScreenGUITexture = Element ("ControlsScreen.SwipeScreenGUITexture", 0.5f, 0.64f);
		controls.SelectACubeGUITexture = Element ("ControlsScreen.SelectACubeGUITexture", 0.5f, 0.52f);
		controls.TapCubeGUITexture = Element ("ControlsScreen.TapCubeGUITexture", 0.5f, 0.40f);
		// The show and do-not-show buttons share one spot at y 0.28, as Play and Back share 0.16;
		// both of each pair start inactive.
		controls.ShowControlsAtGameStartButtonGUITexture = Button<ControlsScreenDoNotShowControlsAtGameStartButton> ("ControlsScreen.ShowControlsAtGameStartButtonGUITexture", 0.28f);
		controls.DoNotShowControlsAtGameStartButtonGUITexture = Button<ControlsScreenDoNotShowControlsAtGameStartButton> ("ControlsScreen.DoNotShowControlsAtGameStartButtonGUITexture", 0.28f);
		controls.PlayButtonGUITexture = Button<ControlsScreenPlayButton> ("ControlsScreen.PlayButtonGUITexture", 0.16f);
		controls.BackButtonGUITexture = Button<ControlsScreenBackButton> ("ControlsScreen.BackButtonGUITexture", 0.16f);

		options.BgOverlayGUITexture = Overlay ("OptionsScreen.BgOverlayGUITexture");
		options.OptionsGUITexture = Element ("OptionsScreen.OptionsGUITexture", 0.5f, 0.85f);
		// Each option has an On and an Off button at the same height and with the same script
		// type; the pairs step down by 0.12 from 0.72 to 0.36, and Back sits lower at 0.2.
		options.TurnMusicOnButtonGUITexture = Button<OptionsScreenMusicOnOffButton> ("OptionsScreen.TurnMusicOnButtonGUITexture", 0.72f);
		options.TurnMusicOffButtonGUITexture = Button<OptionsScreenMusicOnOffButton> ("OptionsScreen.TurnMusicOffButtonGUITexture", 0.72f);
		options.TurnSoundFXOnButtonGUITexture = Button<OptionsScreenSoundFXOnOffButton> ("OptionsScreen.TurnSoundFXOnButtonGUITexture", 0.6f);
		options.TurnSoundFXOffButtonGUITexture = Button<OptionsScreenSoundFXOnOffButton> ("OptionsScreen.TurnSoundFXOffButtonGUITexture", 0.6f);
		options.TurnTimersOnButtonGUITexture = Button<OptionsScreenTimersOnOffButton> ("OptionsScreen.TurnTimersOnButtonGUITexture", 0.48f);
		options.TurnTimersOffButtonGUITexture = Button<OptionsScreenTimersOnOffButton> ("OptionsScreen.TurnTimersOffButtonGUITexture", 0.48f);
		options.TurnWeldelinCompanyMsgsOnButtonGUITexture = Button<OptionsScreenWeldelinCompanyMsgsOnOffButton> ("OptionsScreen.TurnWeldelinCompanyMsgsOnButtonGUITexture", 0.36f);
		options.TurnWeldelinCompanyMsgsOffButtonGUITexture = Button<OptionsScreenWeldelinCompanyMsgsOnOffButton> ("OptionsScreen.TurnWeldelinCompanyMsgsOffButtonGUITexture", 0.36f);
		options.BackButtonGUITexture = Button<OptionsScreenBackButton> ("OptionsScreen.BackButtonGUITexture", 0.2f);

		// The gap between the pause buttons is the one that PauseScreen moves them up by in Cube
		// Attack, where Restart is hidden.
		pause.BgOverlayGUITexture = Overlay ("PauseScreen.BgOverlayGUITexture");
		pause.GamePausedGUITexture = Element ("PauseScreen.GamePausedGUITexture", 0.5f, 0.86f);
		// The six buttons step down by 0.12, from 0.74 to 0.14, below the title at 0.86.
		pause.ResumeButtonGUITexture = Button<PauseScreenResumeButton> ("PauseScreen.ResumeButtonGUITexture", 0.74f);
		pause.RestartButtonGUITexture = Button<PauseScreenRestartButton> ("PauseScreen.RestartButtonGUITexture", 0.62f);
		pause.StartNewButtonGUITexture = Button<PauseScreenStartNewButton> ("PauseScreen.StartNewButtonGUITexture", 0.5f);
		pause.OptionsButtonGUITexture = Button<PauseScreenOptionsButton> ("PauseScreen.OptionsButtonGUITexture", 0.38f);
		pause.ControlsButtonGUITexture = Button<PauseScreenControlsButton> ("PauseScreen.ControlsButtonGUITexture", 0.26f);
		pause.StopButtonGUITexture = Button<PauseScreenStopButton> ("PauseScreen.StopButtonGUITexture", 0.14f);

		won.BgOverlayGUITexture = Overlay ("WonScreen.BgOverlayGUITexture");
		won.YouWonGUITexture = Element ("WonScreen.YouWonGUITexture", 0.5f, 0.72f);
		// The won and time's-up screens use the same heights: title at 0.72, then Tweet, Play
		// Again and Stop 0.12 apart from 0.52.
		won.TweetButtonGUITexture = Button<WonScreenTweetButton> ("WonScreen.TweetButtonGUITexture", 0.52f);
		won.PlayAgainButtonGUITexture = Button<WonScreenPlayAgainButton> ("WonScreen.PlayAgainButtonGUITexture", 0.4f);
		won.StopButtonGUITexture = Button<WonScreenStopButton> ("WonScreen.StopButtonGUITexture", 0.28f);

		timesUp.BgOverlayGUITexture = Overlay ("TimesUpScreen.BgOverlayGUITexture");
		timesUp.TimesUpGUITexture = Element ("TimesUpScreen.TimesUpGUITexture", 0.5f, 0.72f);
		timesUp.TweetButtonGUITexture = Button<TimesUpScreenTweetButton> ("TimesUpScreen.TweetButtonGUITexture", 0.52f);
		timesUp.PlayAgainButtonGUITexture = Button<TimesUpScreenPlayAgainButton> ("TimesUpScreen.PlayAgainButtonGUITexture", 0.4f);
		timesUp.StopButtonGUITexture = Button<TimesUpScreenStopButton> ("TimesUpScreen.StopButtonGUITexture", 0.28f);

		cubeAttackOver.BgOverlayGUITexture = Overlay ("CubeAttackOverScreen.BgOverlayGUITexture");
		cubeAttackOver.CubeAttackGUITexture = Element ("CubeAttackOverScreen.CubeAttackGUITexture", 0.5f, 0.75f);
		cubeAttackOver.OverGUITexture = Element ("CubeAttackOverScreen.OverGUITexture", 0.5f, 0.62f);
		cubeAttackOver.PlayAgainButtonGUITexture = Button<CubeAttackOverScreenPlayAgainButton> ("CubeAttackOverScreen.PlayAgainButtonGUITexture", 0.45f);
		cubeAttackOver.StopButtonGUITexture = Button<CubeAttackOverScreenStopButton> ("CubeAttackOverScreen.StopButtonGUITexture", 0.33f);

		newRecord.BgOverlayGUITexture = Overlay ("NewRecordScreen.BgOverlayGUITexture");
		// The nine items step down by 0.112, from 0.94 to 0.044, so the last one, Next, stands
		// close to the bottom edge.
		newRecord.YouveSetANewGUITexture = Element ("NewRecordScreen.YouveSetANewGUITexture", 0.5f, 0.94f);
		newRecord.RecordTimeGUITexture = Element ("NewRecordScreen.RecordTimeGUITexture", 0.5f, 0.828f);
		newRecord.RecordScoreGUITexture = Element ("NewRecordScreen.RecordScoreGUITexture", 0.5f, 0.716f);
		newRecord.RecordGUITexture = Element ("NewRecordScreen.RecordGUITexture", 0.5f, 0.604f);
		newRecord.TweetRecordTimeButtonGUITexture = Button<NewRecordScreenTweetRecordTimeButton> ("NewRecordScreen.TweetRecordTimeButtonGUITexture", 0.492f);
		newRecord.TweetRecordScoreButtonGUITexture = Button<NewRecordScreenTweetRecordScoreButton> ("NewRecordScreen.TweetRecordScoreButtonGUITexture", 0.38f);
		newRecord.PlayAgainButtonGUITexture = Button<NewRecordScreenPlayAgainButton> ("NewRecordScreen.PlayAgainButtonGUITexture", 0.268f);
		newRecord.StopButtonGUITexture = Button<NewRecordScreenStopButton> ("NewRecordScreen.StopButtonGUITexture", 0.156f);
		newRecord.NextButtonGUITexture = Button<NewRecordScreenNextButton> ("NewRecordScreen.NextButtonGUITexture", 0.044f);

		credits.TheCreditsGUItexture = Element ("CreditsScreen.TheCreditsGUItexture", 0.5f, 0.55f);
		credits.ReturnToMainMenuButtonGUITexture = Button<CreditsScreenReturnToMainMenuButton> ("CreditsScreen.ReturnToMainMenuButtonGUITexture", 0.1f);

		// This screen's banner is at the top, y 0.9, where the splash screen's is at the bottom, y
		// 0.1.
		thanks.MessageBox_ScreenTop_GUITexture = Banner ("ThanksForPlayingScreen.MessageBox_ScreenTop_GUITexture", 0.9f);
		thanks.ThanksForPlayingGUITexture = Element ("ThanksForPlayingScreen.ThanksForPlayingGUITexture", 0.5f, 0.72f);
		// The two link buttons, Tweet and Exit step down by 0.12 from 0.56.
		thanks.LikeCubistryGUITexture = Button<ThanksForPlayingScreenLikeCubistryButton> ("ThanksForPlayingScreen.LikeCubistryGUITexture", 0.56f);
		thanks.TweetGUITexture = Button<ThanksForPlayingScreenTweetButton> ("ThanksForPlayingScreen.TweetGUITexture", 0.44f);
		thanks.FollowCubistryGUITexture = Button<ThanksForPlayingScreenFollowCubistryButton> ("ThanksForPlayingScreen.FollowCubistryGUITexture", 0.32f);
		thanks.ExitGUITexture = Button<ThanksForPlayingScreenExitButton> ("ThanksForPlayingScreen.ExitGUITexture", 0.2f);

		byeBye.ByeByeGUITexture = Element ("ByeByeScreen.ByeByeGUITexture", 0.5f, 0.5f);

		// The HUD buttons stand in the corners, clear of the board.
		cubistryGame.PauseButtonGUITexture = HUDButton<GameHUDPauseButton> ("CubistryGame.PauseButtonGUITexture", 0.05f, 0.92f);
		cubistryGame.ResetCameraButtonGUITexture = HUDButton<GameHUDResetCameraButton> ("CubistryGame.ResetCameraButtonGUITexture", 0.95f, 0.92f);
		cubistryGame.UndoButtonGUITexture = HUDButton<GameHUDUndoButton> ("CubistryGame.UndoButtonGUITexture", 0.05f, 0.08f);

		// The text meshes start inactive with starting text such as 59:59:99 for the record time
		// and eight zeros for each score; none is placed, so all keep the default position at the
		// world origin.
		cubistryGame.RecordPlayTimeLabelTextMesh = Text ("CubistryGame.RecordPlayTimeLabelTextMesh", "Record Time");
		cubistryGame.RecordPlayTimeTextMesh = Text ("CubistryGame.RecordPlayTimeTextMesh", "59:59:99");
		cubistryGame.CurrentPlayTimeLabelTextMesh = Text ("CubistryGame.CurrentPlayTimeLabelTextMesh", "Time");
		cubistryGame.CurrentPlayTimeTextMesh = Text ("CubistryGame.CurrentPlayTimeTextMesh", "00:00:00");
		cubistryGame.RecordScoreLabelTextMesh = Text ("CubistryGame.RecordScoreLabelTextMesh", "Record Score");
		cubistryGame.RecordScoreTextMesh = Text ("CubistryGame.RecordScoreTextMesh", "00000000");
		cubistryGame.CurrentScoreLabelTextMesh = Text ("CubistryGame.CurrentScoreLabelTextMesh", "Score");
		cubistryGame.CurrentScoreTextMesh = Text ("CubistryGame.CurrentScoreTextMesh", "00000000");
		cubistryGame.CurrentMultiplierLabelTextMesh = Text ("CubistryGame.CurrentMultiplierLabelTextMesh", "Multiplier");
		cubistryGame.CurrentMultiplierTextMesh = Text ("CubistryGame.CurrentMultiplierTextMesh", "1");
		cubistryGame.CurrentMultiplierXTextMesh = Text ("CubistryGame.CurrentMultiplierXTextMesh", "x");
		cubistryGame.TimeRemainingLabelTextMesh = Text ("CubistryGame.TimeRemainingLabelTextMesh", "Time Remaining");
		cubistryGame.TimeRemainingTextMesh = Text ("CubistryGame.TimeRemainingTextMesh", "01:00:00");
		cubistryGame.RecordClearedCubesLabelTextMesh = Text ("CubistryGame.RecordClearedCubesLabelTextMesh", "Record");
		cubistryGame.RecordClearedCubesTextMesh = Text ("CubistryGame.RecordClearedCubesTextMesh", "0");
		cubistryGame.CurrentClearedCubesLabelTextMesh = Text ("CubistryGame.CurrentClearedCubesLabelTextMesh", "Cleared Cubes");
		cubistryGame.CurrentClearedCubesTextMesh = Text ("CubistryGame.CurrentClearedCubesTextMesh", "0");

		GameObject cameraRoot = new GameObject ("CameraRoot");
		cameraRoot.AddComponent<CameraRoot> ();
		GameObject camera = new GameObject ("Camera");
		camera.transform.parent = cameraRoot.transform;
		// The camera sits 15 units behind CameraRoot along z; as a child it is carried along when
		// the root turns or moves, and the root itself stays at the origin.
		camera.transform.localPosition = new Vector3 (0f, 0f, -15f);
		camera.AddComponent<Camera> ();
	}

	/// <summary>The cube and particle prefabs, under Cubes/ and Particles/ as CubistryGame loads them.</summary>
	private static void BuildAssets ()
	{
		// For cubeNumber 7 the name is Cube007 (format 000); the prefab goes under Cubes/Cube007
		// and a particle object of the same name under Particles/Cube007.
		for (int cubeNumber = 1; cubeNumber <= NUM_BASE_CUBES; cubeNumber++)
		{
			string name = "Cube" + cubeNumber.ToString ("000");
			GameObject cube = new GameObject (name);
			cube.AddComponent<BoxCollider> ();
			GameObject geom = new GameObject ("Geom");
			geom.transform.parent = cube.transform;
			// The renderer sits on the child Geom, which the Cube script gets as its Geom, while
			// the collider stays on the root, so a ray hit lands on the cube object itself.
			geom.AddComponent<Renderer> ();
			Cube cubeScript = cube.AddComponent<Cube> ();
			// CubeTypeNum equals the number in the name, 1 to 54.
			cubeScript.CubeTypeNum = cubeNumber;
			cubeScript.Geom = geom.transform;
			Resources.Register ("Cubes/" + name, cube);
			// The particle prefab is a bare object with only its transform.
			Resources.Register ("Particles/" + name, new GameObject (name));
		}
	}

	/// <summary>
	/// Adds T to the game object and disables it at once; in Unity, Awake runs inside AddComponent,
	/// so it has run before enabled is cleared.
	/// </summary>
	private static T Disabled<T> (GameObject game) where T : Behaviour, new()
	{
		T screen = game.AddComponent<T> ();
		screen.enabled = false;
		return screen;
	}

	/// <summary>
	/// Makes a mono, non-streamed clip of seconds times 44100 samples, truncated to int: 0.5 s
	/// gives 22050 samples, whose length reads back as 22050 / 44100 = 0.5 s, and 120 s gives
	/// 5292000.
	/// </summary>
	private static AudioClip Clip (string name, float seconds)
	{
		return AudioClip.Create (name, (int)(seconds * SAMPLE_RATE), 1, SAMPLE_RATE, false);
	}

	/// <summary>A one-shot sound prefab: its clip plays on awake and it removes itself after.</summary>
	private static Transform SoundPlayer (string name, Transform followUp)
	{
		GameObject player = new GameObject (name);
		AudioSource source = player.AddComponent<AudioSource> ();
		// The clip takes the prefab's name with the SoundPlayer prefix cut off, so
		// SoundPlayerPop01 gives Pop01; a name shorter than the prefix makes Substring throw.
		source.clip = Clip (name.Substring ("SoundPlayer".Length), SOUND_LENGTH);
		player.AddComponent<SoundPlayerSelfDelete> ().FollowUpSoundPlayer = followUp;
		// Registered under Sounds/ with its full name, such as Sounds/SoundPlayerPop01; the
		// returned transform is what SoundManager's fields hold.
		Resources.Register ("Sounds/" + name, player);
		return player.transform;
	}

	private static Texture2D Blank (string name)
	{
		// A 1 by 1 texture that only carries a name; each element's texture and the banner's
		// default image come from here.
		Texture2D texture = new Texture2D (1, 1);
		texture.name = name;
		return texture;
	}

	/// <summary>An inactive element at (x, y) in viewport units, sized by the pixel inset its screen sets.</summary>
	private static GUITexture Element (string name, float x, float y, float z = ELEMENT_Z)
	{
		GameObject element = new GameObject (name);
		element.transform.position = new Vector3 (x, y, z);
		// Scale 0 on x and y leaves no viewport-sized part, so the size in pixels is the pixel
		// inset alone: at x 0.5, y 0.6 on a 1280 by 800 screen the rect starts at (640, 480),
		// shifted by the inset.
		element.transform.localScale = new Vector3 (0f, 0f, 1f);
		GUITexture texture = element.AddComponent<GUITexture> ();
		texture.texture = Blank ("blank");
		// Every element starts inactive; only LogoPiece and Banner switch theirs back on.
		element.SetActive (false);
		return texture;
	}

	/// <summary>
	/// A column element at x 0.5 and element depth, with click script T added to the same object
	/// after Element has deactivated it.
	/// </summary>
	private static GUITexture Button<T> (string name, float y) where T : ButtonBase, new()
	{
		GUITexture texture = Element (name, 0.5f, y);
		texture.gameObject.AddComponent<T> ();
		return texture;
	}

	/// <summary>
	/// Like Button, but at any (x, y) and at HUD depth 0.
	/// </summary>
	private static GUITexture HUDButton<T> (string name, float x, float y) where T : ButtonBase, new()
	{
		GUITexture texture = Element (name, x, y, HUD_BUTTON_Z);
		texture.gameObject.AddComponent<T> ();
		return texture;
	}

	/// <summary>A background that covers the whole screen behind its screen's elements.</summary>
	private static GUITexture Overlay (string name)
	{
		GUITexture texture = Element (name, 0.5f, 0.5f, OVERLAY_Z);
		// With scale (1, 1) and centre (0.5, 0.5) the rect starts at the corner and spans the
		// whole screen: 0.5 × 1280 − 1280 / 2 = 0, and it is 1280 wide, plus any inset.
		texture.transform.localScale = new Vector3 (1f, 1f, 1f);
		return texture;
	}

	private static GUITexture LogoPiece (string name, float y)
	{
		GUITexture texture = Element (name, 0.5f, y);
		// Mid grey with alpha 0, so the piece starts fully transparent; unlike the other elements
		// it is active from the start.
		texture.color = new Color (0.5f, 0.5f, 0.5f, 0f);
		texture.gameObject.SetActive (true);
		return texture;
	}

	/// <summary>
	/// A banner, active and parked off-screen at x 100, that loads its link and image from the
	/// stand-in of the studio's web server (the files in stubs/banner).
	/// </summary>
	private static GUITexture Banner (string name, float y)
	{
		// At x 100 the rect starts 100 screen widths to the right, 128000 px on a 1280-wide
		// screen, so nothing of it shows until it is moved.
		GUITexture texture = Element (name, 100f, y);
		MessageBox messageBox = texture.gameObject.AddComponent<MessageBox> ();
		messageBox.LinkURL = "file://" + Application.dataPath + "/stubs/banner/link.txt";
		messageBox.ImageURL = "file://" + Application.dataPath + "/stubs/banner/image.png";
		messageBox.DefaultURL = "http://studio.example/";
		messageBox.DefaultImage = Blank ("DefaultImage");
		// Switched on only after MessageBox is added and its fields are set, so the banner is live
		// from the start, unlike plain elements.
		texture.gameObject.SetActive (true);
		return texture;
	}

	private static TextMesh Text (string name, string text)
	{
		GameObject textObject = new GameObject (name);
		TextMesh textMesh = textObject.AddComponent<TextMesh> ();
		textMesh.text = text;
		textObject.SetActive (false);
		return textMesh;
	}
}
