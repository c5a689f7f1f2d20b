/*
 * Shows the controls help overlay while game time is paused: instruction images, a toggle for
 * showing it at game start, and either a Play or a Back button. TurnOn(bool) records whether it
 * serves as the tutorial and then calls Reset, which activates and sizes the textures to the
 * screen ratios. TurnOn then enables the component and sets Time.timeScale to 0. Which toggle
 * image appears depends on CubistryGame.Instance.ShowTutorial at the moment Reset runs. TurnOff
 * hides every texture, marks the tutorial as shown both on CubistryGame and in PlayerPrefs,
 * disables the component and sets the time scale back to 1.
 */
using UnityEngine;

public class ControlsScreen : ButtonedScreen
{
	private const	float CONTROLS_GUITEXTURE_MAX_WIDTH = 552f;
	private const	float CONTROLS_GUITEXTURE_MAX_HEIGHT = 54f;
	private const	float ROTATE_CUBES_GUITEXTURE_MAX_WIDTH = 400f;
	private const	float ROTATE_CUBES_GUITEXTURE_MAX_HEIGHT = 35f;
	private const	float SWIPE_SCREEN_GUITEXTURE_MAX_WIDTH = 377f;
	private const	float SWIPE_SCREEN_GUITEXTURE_MAX_HEIGHT = 40f;
	private const	float SELECT_A_CUBE_GUITEXTURE_MAX_WIDTH = 400f;
	private const	float SELECT_A_CUBE_GUITEXTURE_MAX_HEIGHT = 35f;
	private const	float TAP_CUBE_GUITEXTURE_MAX_WIDTH = 260f;
	private const	float TAP_CUBE_GUITEXTURE_MAX_HEIGHT = 40f;
	private const	float SHOW_CONTROLS_AT_GAME_START_GUITEXTURE_MAX_WIDTH = 800f;
	private const	float SHOW_CONTROLS_AT_GAME_START_GUITEXTURE_MAX_HEIGHT = 40f;
	private const	float DO_NOT_SHOW_CONTROLS_AT_GAME_START_GUITEXTURE_MAX_WIDTH = 1000f;
	private const	float DO_NOT_SHOW_CONTROLS_AT_GAME_START_GUITEXTURE_MAX_HEIGHT = 40f;
	private const	float BACK_BUTTON_GUITEXTURE_MAX_WIDTH = 175f;
	private const	float BACK_BUTTON_GUITEXTURE_MAX_HEIGHT = 45f;
	private const	float PLAY_BUTTON_GUITEXTURE_MAX_WIDTH = 490f;
	private const	float PLAY_BUTTON_GUITEXTURE_MAX_HEIGHT = 50f;
	
	/// <summary>
	/// Assigned in Awake so other code can call TurnOn and TurnOff without holding a reference; the
	/// last instance to wake is the one kept.
	/// </summary>
	public static ControlsScreen Instance;

	public GUITexture BgOverlayGUITexture;
	public GUITexture ControlsGUITexture;
	public GUITexture RotateCubesGUITexture;
	public GUITexture SwipeScreenGUITexture;
	public GUITexture SelectACubeGUITexture;
	public GUITexture TapCubeGUITexture;
	public GUITexture ShowControlsAtGameStartButtonGUITexture;
	public GUITexture DoNotShowControlsAtGameStartButtonGUITexture;
	public GUITexture PlayButtonGUITexture;
	public GUITexture BackButtonGUITexture;
	
	/// <summary>
	/// Set only by TurnOn and read by Reset to pick the Play button (true) or the Back button
	/// (false).
	/// </summary>
	private bool isTutorialScreen;
	
	// Use this for initialization
	protected override void Awake () 
	{
		base.Awake();
		Instance = this;
	}
	
	private void Start () 
	{
	}

	// Preps the menu with all the component parts
	public override void Reset()
	{
		// Reset any components in this class
		base.Reset();
		
		// Reset only activates textures; any texture it does not activate keeps whatever state it
		// had, which is inactive after TurnOff.
		BgOverlayGUITexture.gameObject.SetActive(true);	
		ControlsGUITexture.gameObject.SetActive(true);	
		RotateCubesGUITexture.gameObject.SetActive(true);	
		SwipeScreenGUITexture.gameObject.SetActive(true);	
		SelectACubeGUITexture.gameObject.SetActive(true);	
		TapCubeGUITexture.gameObject.SetActive(true);	
		// One toggle image is activated: with ShowTutorial true the do-not-show option is offered,
		// otherwise the show option. The else-if test is the plain negation, so it acts as an
		// else.
		if(CubistryGame.Instance.ShowTutorial){
			DoNotShowControlsAtGameStartButtonGUITexture.gameObject.SetActive(true);	
		}else if(!CubistryGame.Instance.ShowTutorial){
			ShowControlsAtGameStartButtonGUITexture.gameObject.SetActive(true);	
		}
		// In tutorial mode Play is shown; otherwise Back is shown instead.
		if(isTutorialScreen){
			PlayButtonGUITexture.gameObject.SetActive(true);
		}else{
			BackButtonGUITexture.gameObject.SetActive(true);
		}
		// The background overlay keeps its own inset. Every other texture, including whichever
		// buttons stay hidden, gets a centred inset from its full-size dimensions times the screen
		// ratios. E.g. with both ratios at 0.5 the Back button becomes 87.5 by 22.5 with inset
		// (-43.75, -11.25, 87.5, 22.5).
		float guiTextureWidth = CONTROLS_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		float guiTextureHeight = CONTROLS_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		float guiTextureX = -guiTextureWidth/2f;
		float guiTextureY = -guiTextureHeight/2f;
		ControlsGUITexture.pixelInset = new Rect(guiTextureX, guiTextureY, guiTextureWidth, guiTextureHeight);
		
		guiTextureWidth = ROTATE_CUBES_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guiTextureHeight = ROTATE_CUBES_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guiTextureX = -guiTextureWidth/2f;
		guiTextureY = -guiTextureHeight/2f;
		RotateCubesGUITexture.pixelInset = new Rect(guiTextureX, guiTextureY, guiTextureWidth, guiTextureHeight);
		
		guiTextureWidth = SWIPE_SCREEN_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guiTextureHeight = SWIPE_SCREEN_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guiTextureX = -guiTextureWidth/2f;
		guiTextureY = -guiTextureHeight/2f;
		SwipeScreenGUITexture.pixelInset = new Rect(guiTextureX, guiTextureY, guiTextureWidth, guiTextureHeight);
		
		guiTextureWidth = SELECT_A_CUBE_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guiTextureHeight = SELECT_A_CUBE_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guiTextureX = -guiTextureWidth/2f;
		guiTextureY = -guiTextureHeight/2f;
		SelectACubeGUITexture.pixelInset = new Rect(guiTextureX, guiTextureY, guiTextureWidth, guiTextureHeight);
		
		guiTextureWidth = TAP_CUBE_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guiTextureHeight = TAP_CUBE_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guiTextureX = -guiTextureWidth/2f;
		guiTextureY = -guiTextureHeight/2f;
		TapCubeGUITexture.pixelInset = new Rect(guiTextureX, guiTextureY, guiTextureWidth, guiTextureHeight);
		
		guiTextureWidth = SHOW_CONTROLS_AT_GAME_START_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guiTextureHeight = SHOW_CONTROLS_AT_GAME_START_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guiTextureX = -guiTextureWidth/2f;
		guiTextureY = -guiTextureHeight/2f;
		ShowControlsAtGameStartButtonGUITexture.pixelInset = new Rect(guiTextureX, guiTextureY, guiTextureWidth, guiTextureHeight);
		
		guiTextureWidth = DO_NOT_SHOW_CONTROLS_AT_GAME_START_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guiTextureHeight = DO_NOT_SHOW_CONTROLS_AT_GAME_START_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guiTextureX = -guiTextureWidth/2f;
		guiTextureY = -guiTextureHeight/2f;
		DoNotShowControlsAtGameStartButtonGUITexture.pixelInset = new Rect(guiTextureX, guiTextureY, guiTextureWidth, guiTextureHeight);

		guiTextureWidth = BACK_BUTTON_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guiTextureHeight = BACK_BUTTON_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guiTextureX = -guiTextureWidth/2f;
		guiTextureY = -guiTextureHeight/2f;
		BackButtonGUITexture.pixelInset = new Rect(guiTextureX, guiTextureY, guiTextureWidth, guiTextureHeight);
		
		guiTextureWidth = PLAY_BUTTON_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guiTextureHeight = PLAY_BUTTON_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guiTextureX = -guiTextureWidth/2f;
		guiTextureY = -guiTextureHeight/2f;
		PlayButtonGUITexture.pixelInset = new Rect(guiTextureX, guiTextureY, guiTextureWidth, guiTextureHeight);
	}

	// call this function to show the Screen
	public void TurnOn(bool isTutorialScreenOrNot)
	{
		// Stored before Reset because Reset reads it to choose between the Play and Back buttons.
		isTutorialScreen = isTutorialScreenOrNot;
		Reset();
		enabled = true;
		
		// Pauses time-scaled game updates for as long as the overlay is up.
		Time.timeScale = 0;
	}
	
	// call this function to hide the Screen
	public void TurnOff()
	{
		ButtonsActive = false;
		
		BgOverlayGUITexture.gameObject.SetActive(false);	
		ControlsGUITexture.gameObject.SetActive(false);	
		RotateCubesGUITexture.gameObject.SetActive(false);
		SwipeScreenGUITexture.gameObject.SetActive(false);
		SelectACubeGUITexture.gameObject.SetActive(false);
		TapCubeGUITexture.gameObject.SetActive(false);
		// Both toggle images and both the Play and Back buttons are switched off, whichever of
		// them Reset activated.
		ShowControlsAtGameStartButtonGUITexture.gameObject.SetActive(false);
		DoNotShowControlsAtGameStartButtonGUITexture.gameObject.SetActive(false);
		BackButtonGUITexture.gameObject.SetActive(false);
		PlayButtonGUITexture.gameObject.SetActive(false);
		
		// Closing the overlay by any route counts as having seen it. The flag is set in memory and
		// saved in PlayerPrefs under the key TutorialWasShown as 1, so it persists across
		// sessions.
		CubistryGame.Instance.TutorialWasShown = true;
		PlayerPrefs.SetInt("TutorialWasShown", 1);
		enabled = false;
		
		// Undoes the pause from TurnOn.
		Time.timeScale = 1;
	}
}
