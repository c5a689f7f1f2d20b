/*
 * Shows a mode picker (a title and three mode buttons) sized to the screen while game time is
 * paused. TurnOn clears the mode flags, lays out and activates the textures, enables the component
 * and sets Time.timeScale to 0. A button handler only raises one flag. The next Update sees it and
 * calls TurnOffAndStartGame, which enables the CubistryGame component on the same GameObject,
 * starts the chosen mode, then hides the screen and sets the time scale back to 1.
 */
using UnityEngine;


public class ChooseModeScreen : ButtonedScreen
{
	private const	float PLEASE_CHOOSE_A_MODE_GUITEXTURE_MAX_WIDTH = 960f;
	private const	float PLEASE_CHOOSE_A_MODE_GUITEXTURE_MAX_HEIGHT = 150f;
	private const	float PUZZLE_MODE_BUTTON_GUITEXTURE_MAX_WIDTH = 552f;
	private const	float PUZZLE_MODE_BUTTON_GUITEXTURE_MAX_HEIGHT = 46f;
	private const	float CUBE_ATTACK_MODE_BUTTON_GUITEXTURE_MAX_WIDTH = 784f;
	private const	float CUBE_ATTACK_MODE_BUTTON_GUITEXTURE_MAX_HEIGHT = 46f;
	private const	float ONE_MINUTE_MODE_BUTTON_GUITEXTURE_MAX_WIDTH = 680f;
	private const	float ONE_MINUTE_MODE_BUTTON_GUITEXTURE_MAX_HEIGHT = 46f;
	private const float SCREEN_FADE_OUT_DURATION = 0.3f;

	/// <summary>
	/// Set in Awake, so other code can reach the screen without a reference; the last instance to
	/// wake is the one kept.
	/// </summary>
	public static ChooseModeScreen Instance;

	public GUITexture PleaseChooseAModeGUITexture;
	public GUITexture PuzzleModeButtonGUITexture;
	public GUITexture CubeAttackModeButtonGUITexture;
	public GUITexture OneMinuteModeButtonGUITexture;
	
	/// <summary>
	/// Mode request flags, raised by the button handlers and read in Update; only Reset clears
	/// them, so a flag stays set until the next TurnOn.
	/// </summary>
	private	bool startPuzzleMode;
	private	bool startCubeAttackMode;
	private	bool startOneMinuteMode;

	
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
		// Clearing the flags first matters: a flag left from the last pick would make the next
		// Update start that mode again as soon as the screen is enabled.
		startPuzzleMode = false;
		startCubeAttackMode = false;
		startOneMinuteMode = false;
		PleaseChooseAModeGUITexture.gameObject.SetActive(true);	
		PuzzleModeButtonGUITexture.gameObject.SetActive(true);	
		CubeAttackModeButtonGUITexture.gameObject.SetActive(true);
		OneMinuteModeButtonGUITexture.gameObject.SetActive(true);	
		
		// Each texture is scaled from its full-size dimensions by the screen ratios and centred on
		// its anchor by a negative half-size offset; e.g. with both ratios at 0.5 the title
		// becomes 480 by 75 with inset (-240, -37.5, 480, 75).
		float guiTextureWidth = PLEASE_CHOOSE_A_MODE_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		float guiTextureHeight = PLEASE_CHOOSE_A_MODE_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		float guiTextureX = -guiTextureWidth/2f;
		float guiTextureY = -guiTextureHeight/2f;
		PleaseChooseAModeGUITexture.pixelInset = new Rect(guiTextureX, guiTextureY, guiTextureWidth, guiTextureHeight);
		
		guiTextureWidth = PUZZLE_MODE_BUTTON_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guiTextureHeight = PUZZLE_MODE_BUTTON_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guiTextureX = -guiTextureWidth/2f;
		guiTextureY = -guiTextureHeight/2f;
		PuzzleModeButtonGUITexture.pixelInset = new Rect(guiTextureX, guiTextureY, guiTextureWidth, guiTextureHeight);
		
		guiTextureWidth = CUBE_ATTACK_MODE_BUTTON_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guiTextureHeight = CUBE_ATTACK_MODE_BUTTON_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guiTextureX = -guiTextureWidth/2f;
		guiTextureY = -guiTextureHeight/2f;
		CubeAttackModeButtonGUITexture.pixelInset = new Rect(guiTextureX, guiTextureY, guiTextureWidth, guiTextureHeight);
		
		guiTextureWidth = ONE_MINUTE_MODE_BUTTON_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guiTextureHeight = ONE_MINUTE_MODE_BUTTON_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guiTextureX = -guiTextureWidth/2f;
		guiTextureY = -guiTextureHeight/2f;
		OneMinuteModeButtonGUITexture.pixelInset = new Rect(guiTextureX, guiTextureY, guiTextureWidth, guiTextureHeight);
	}
	
	protected override void Update()
	{
		base.Update();
		
		// No mode picked yet, so the screen stays up. Once TurnOff disables the component, Update
		// is no longer called, so the start runs once per pick.
		if(!startPuzzleMode && !startCubeAttackMode && !startOneMinuteMode){
			return;
		}
		
		TurnOffAndStartGame();
	}
	
	void TurnOffAndStartGame()
	{
	
		// Looks the game component up by type name on this same GameObject; if it is absent, no
		// mode starts but the screen still hides.
		CubistryGame cubistryGameScript = GetComponent("CubistryGame") as CubistryGame;
		if(cubistryGameScript != null)
		{
			// enable the game script
			cubistryGameScript.enabled = true;
			// If more than one flag is set in the same frame, puzzle wins over cube attack, which
			// wins over one minute.
			if(startPuzzleMode)
			{
				cubistryGameScript.StartPuzzleModeGame();
			}else if(startCubeAttackMode){
				cubistryGameScript.StartCubeAttackModeGame();
			}else if(startOneMinuteMode){
				cubistryGameScript.StartOneMinuteModeGame();
			}
		}
			
		// disable this menu
		TurnOff();
	}

	// call this function to show the Screen
	public void TurnOn()
	{
		Reset();
		enabled = true;
		
		// A zero time scale freezes time-scaled game updates while the picker is shown; Update
		// still runs each frame, so the flags are still checked.
		Time.timeScale = 0;
	}
	
	// call this function to hide the Screen
	public void TurnOff()
	{
		ButtonsActive = false;
		PleaseChooseAModeGUITexture.gameObject.SetActive(false);	
		PuzzleModeButtonGUITexture.gameObject.SetActive(false);	
		CubeAttackModeButtonGUITexture.gameObject.SetActive(false);
		OneMinuteModeButtonGUITexture.gameObject.SetActive(false);	
		enabled = false;
		
		// Set back to 1 whether or not a mode was started.
		Time.timeScale = 1;
	}
	
	public void PuzzleModeButtonPressed()
	{
		// Only records the choice; the game starts on the next Update, not here.
		startPuzzleMode = true;
	}
	
	public void CubeAttackModeButtonPressed()
	{
		startCubeAttackMode = true;
	}

	public void OneMinuteModeButtonPressed()
	{
		startOneMinuteMode = true;
	}
}
