/*
 * Shows the pause menu overlay with its title and its resume, restart, start-new, options,
 * controls and stop buttons. Each one is sized from its maximum size times CubistryGame.Instance's
 * screen ratios. TurnOn runs Reset to activate and size everything. When the paused state is
 * CubeAttackMode_Play, it then hides the restart button and shifts the four buttons below it up by
 * BUTTONS_GAP_Y. Finally it enables the component and sets Time.timeScale to 0. TurnOff
 * deactivates all textures, undoes that shift under the same state test, disables the component
 * and sets Time.timeScale back to 1. TurnOn and TurnOff must be called in pairs for the button
 * positions to stay put.
 */
using UnityEngine;

public class PauseScreen : ButtonedScreen
{
	// GUI textures maximum dimensions.
	const float GAME_PAUSED_GUITEXTURE_MAX_WIDTH	= 939f;
	const float GAME_PAUSED_GUITEXTURE_MAX_HEIGHT	= 70f;
	const float RESUME_BUTTON_GUITEXTURE_MAX_WIDTH	= 328f;
	const float RESUME_BUTTON_GUITEXTURE_MAX_HEIGHT	= 65f;
	const float RESTART_BUTTON_GUITEXTURE_MAX_WIDTH	= 315f;
	const float RESTART_BUTTON_GUITEXTURE_MAX_HEIGHT= 49f;
	const float START_NEW_BUTTON_GUITEXTURE_MAX_WIDTH= 348f;
	const float START_NEW_BUTTON_GUITEXTURE_MAX_HEIGHT= 42f;
	const float OPTIONS_BUTTON_GUITEXTURE_MAX_WIDTH	= 296f;
	const float OPTIONS_BUTTON_GUITEXTURE_MAX_HEIGHT= 55f;
	const float CONTROLS_BUTTON_GUITEXTURE_MAX_WIDTH= 338f;
	const float CONTROLS_BUTTON_GUITEXTURE_MAX_HEIGHT= 46f;
	const float STOP_BUTTON_GUITEXTURE_MAX_WIDTH	= 177f;
	const float STOP_BUTTON_GUITEXTURE_MAX_HEIGHT	= 55f;
	
	/// <summary>
	/// Vertical offset added to a transform's position y, which for a GUITexture is in viewport
	/// units, so 0.12 is 12% of the screen height.
	/// </summary>
	const float BUTTONS_GAP_Y 						= 0.12f;
	
	/// <summary>
	/// Set in Awake; the last PauseScreen to wake is the one held here.
	/// </summary>
	public static 	PauseScreen		Instance;
	
	public 			GUITexture		BgOverlayGUITexture;
	public 			GUITexture		GamePausedGUITexture;
	public 			GUITexture		ResumeButtonGUITexture;
	public 			GUITexture		RestartButtonGUITexture;
	public 			GUITexture		StartNewButtonGUITexture;
	public 			GUITexture		OptionsButtonGUITexture;
	public 			GUITexture		ControlsButtonGUITexture;
	public 			GUITexture		StopButtonGUITexture;
	
	// Use this for initialization
	protected override void Awake () 
	{
		base.Awake ();
		Instance = this;
	}
	
	void Start () 
	{
	}
	
	public override void Reset () 
	{
		base.Reset ();

		// All eight textures are activated here, including the restart button, which TurnOn may
		// hide again right afterwards.
		BgOverlayGUITexture.gameObject.SetActive(true);
		GamePausedGUITexture.gameObject.SetActive(true);
		ResumeButtonGUITexture.gameObject.SetActive(true);
		RestartButtonGUITexture.gameObject.SetActive(true);
		StartNewButtonGUITexture.gameObject.SetActive(true);
		OptionsButtonGUITexture.gameObject.SetActive(true);
		ControlsButtonGUITexture.gameObject.SetActive(true);
		StopButtonGUITexture.gameObject.SetActive(true);
		
		// Update GUI textures.
		float new_width = GAME_PAUSED_GUITEXTURE_MAX_WIDTH*CubistryGame.Instance.ScreenRatioX;
		float new_height = GAME_PAUSED_GUITEXTURE_MAX_HEIGHT*CubistryGame.Instance.ScreenRatioY;
		// Centres each texture on its transform. For example, with ScreenRatioY 0.5 the resume
		// button is 65 × 0.5 = 32.5 high and its inset y is -16.25.
		float new_x = -(new_width/2f);
		float new_y = -(new_height/2f);
		GamePausedGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_height);
		new_width = RESUME_BUTTON_GUITEXTURE_MAX_WIDTH*CubistryGame.Instance.ScreenRatioX;
		new_height = RESUME_BUTTON_GUITEXTURE_MAX_HEIGHT*CubistryGame.Instance.ScreenRatioY;
		new_x = -(new_width/2f);
		new_y = -(new_height/2f);
		ResumeButtonGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_height);
		new_width = RESTART_BUTTON_GUITEXTURE_MAX_WIDTH*CubistryGame.Instance.ScreenRatioX;
		new_height = RESTART_BUTTON_GUITEXTURE_MAX_HEIGHT*CubistryGame.Instance.ScreenRatioY;
		new_x = -(new_width/2f);
		new_y = -(new_height/2f);
		RestartButtonGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_height);
		new_width = START_NEW_BUTTON_GUITEXTURE_MAX_WIDTH*CubistryGame.Instance.ScreenRatioX;
		new_height = START_NEW_BUTTON_GUITEXTURE_MAX_HEIGHT*CubistryGame.Instance.ScreenRatioY;
		new_x = -(new_width/2f);
		new_y = -(new_height/2f);
		StartNewButtonGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_height);
		new_width = OPTIONS_BUTTON_GUITEXTURE_MAX_WIDTH*CubistryGame.Instance.ScreenRatioX;
		new_height = OPTIONS_BUTTON_GUITEXTURE_MAX_HEIGHT*CubistryGame.Instance.ScreenRatioY;
		new_x = -(new_width/2f);
		new_y = -(new_height/2f);
		OptionsButtonGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_height);
		new_width = CONTROLS_BUTTON_GUITEXTURE_MAX_WIDTH*CubistryGame.Instance.ScreenRatioX;
		new_height = CONTROLS_BUTTON_GUITEXTURE_MAX_HEIGHT*CubistryGame.Instance.ScreenRatioY;
		new_x = -(new_width/2f);
		new_y = -(new_height/2f);
		ControlsButtonGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_height);
		new_width = STOP_BUTTON_GUITEXTURE_MAX_WIDTH*CubistryGame.Instance.ScreenRatioX;
		new_height = STOP_BUTTON_GUITEXTURE_MAX_HEIGHT*CubistryGame.Instance.ScreenRatioY;
		new_x = -(new_width/2f);
		new_y = -(new_height/2f);
		StopButtonGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_height);
	}
	
	public void TurnOn () 
	{
		Reset ();
		
		// Show / hide buttons / elements.
		if(CubistryGame.Instance.PausedGameState == CubistryGame.gameStates.CubeAttackMode_Play)
		{
			// Hiding the restart button leaves a gap, so start new, options, controls and stop
			// each move up by BUTTONS_GAP_Y; a button at y 0.40 ends up at 0.52. The shift adds to
			// the current position, so calling TurnOn twice without a TurnOff in between moves the
			// buttons up twice.
			RestartButtonGUITexture.gameObject.SetActive(false);
			
			StartNewButtonGUITexture.gameObject.transform.position = new Vector3(StartNewButtonGUITexture.gameObject.transform.position.x,StartNewButtonGUITexture.gameObject.transform.position.y+BUTTONS_GAP_Y,StartNewButtonGUITexture.gameObject.transform.position.z);
			OptionsButtonGUITexture.gameObject.transform.position = new Vector3(OptionsButtonGUITexture.gameObject.transform.position.x,OptionsButtonGUITexture.gameObject.transform.position.y+BUTTONS_GAP_Y,OptionsButtonGUITexture.gameObject.transform.position.z);
			ControlsButtonGUITexture.gameObject.transform.position = new Vector3(ControlsButtonGUITexture.gameObject.transform.position.x,ControlsButtonGUITexture.gameObject.transform.position.y+BUTTONS_GAP_Y,ControlsButtonGUITexture.gameObject.transform.position.z);
			StopButtonGUITexture.gameObject.transform.position = new Vector3(StopButtonGUITexture.gameObject.transform.position.x,StopButtonGUITexture.gameObject.transform.position.y+BUTTONS_GAP_Y,StopButtonGUITexture.gameObject.transform.position.z);
		}
		
		// The component is enabled before time is frozen; with Time.timeScale at 0, time-scaled
		// updates stop until TurnOff restores 1.
		enabled = true;
		
		// Pause game.
		Time.timeScale = 0;
	}
	
	public void TurnOff () 
	{
		ButtonsActive = false;
		
		BgOverlayGUITexture.gameObject.SetActive(false);
		GamePausedGUITexture.gameObject.SetActive(false);
		ResumeButtonGUITexture.gameObject.SetActive(false);
		RestartButtonGUITexture.gameObject.SetActive(false);
		StartNewButtonGUITexture.gameObject.SetActive(false);
		OptionsButtonGUITexture.gameObject.SetActive(false);
		ControlsButtonGUITexture.gameObject.SetActive(false);
		StopButtonGUITexture.gameObject.SetActive(false);
		
		// Show / hide buttons / elements.
		if(CubistryGame.Instance.PausedGameState == CubistryGame.gameStates.CubeAttackMode_Play)
		{
			// Reverses TurnOn's shift by subtracting the same BUTTONS_GAP_Y. This relies on
			// PausedGameState still holding the value it had in TurnOn; otherwise the buttons stay
			// 0.12 too high or move 0.12 too low.
			RestartButtonGUITexture.gameObject.SetActive(false);
			
			StartNewButtonGUITexture.gameObject.transform.position = new Vector3(StartNewButtonGUITexture.gameObject.transform.position.x,StartNewButtonGUITexture.gameObject.transform.position.y-BUTTONS_GAP_Y,StartNewButtonGUITexture.gameObject.transform.position.z);
			OptionsButtonGUITexture.gameObject.transform.position = new Vector3(OptionsButtonGUITexture.gameObject.transform.position.x,OptionsButtonGUITexture.gameObject.transform.position.y-BUTTONS_GAP_Y,OptionsButtonGUITexture.gameObject.transform.position.z);
			ControlsButtonGUITexture.gameObject.transform.position = new Vector3(ControlsButtonGUITexture.gameObject.transform.position.x,ControlsButtonGUITexture.gameObject.transform.position.y-BUTTONS_GAP_Y,ControlsButtonGUITexture.gameObject.transform.position.z);
			StopButtonGUITexture.gameObject.transform.position = new Vector3(StopButtonGUITexture.gameObject.transform.position.x,StopButtonGUITexture.gameObject.transform.position.y-BUTTONS_GAP_Y,StopButtonGUITexture.gameObject.transform.position.z);
		}
		
		// Time.timeScale is set to 1 whatever value it had before TurnOn, so any other slowdown is
		// cleared as well.
		enabled = false;
		
		// Unpause game.
		Time.timeScale = 1;
	}	
		
}
