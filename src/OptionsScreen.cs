/*
 * Shows and hides the options overlay and its toggle buttons for background music, sound effects,
 * timers and the Weldelin company messages, reading the current settings from
 * SoundManager.Instance and CubistryGame.Instance. TurnOn first runs Reset, which activates the
 * overlay, chooses which of each setting's two buttons is visible and rescales every button from
 * its maximum size. It then sets Time.timeScale to 0 and enables the component. TurnOff clears
 * ButtonsActive, deactivates every texture and disables the component, leaving Time.timeScale as
 * it finds it. The static Instance gives other code one shared handle to the screen.
 */
using UnityEngine;

public class OptionsScreen : ButtonedScreen
{
	// GUI textures maximum dimensions.
	const float OPTIONS_GUITEXTURE_MAX_WIDTH									= 655f;
	/// <summary>
	/// Reset multiplies each width by CubistryGame.Instance.ScreenRatioX and each height by
	/// ScreenRatioY, so these are the sizes used when both ratios are 1.
	/// </summary>
	const float OPTIONS_GUITEXTURE_MAX_HEIGHT									= 72f;
	const float TURN_MUSIC_ON_BUTTON_GUITEXTURE_MAX_WIDTH						= 505f;
	const float TURN_MUSIC_ON_BUTTON_GUITEXTURE_MAX_HEIGHT						= 42f;
	const float TURN_MUSIC_OFF_BUTTON_GUITEXTURE_MAX_WIDTH						= 526f;
	const float TURN_MUSIC_OFF_BUTTON_GUITEXTURE_MAX_HEIGHT						=42f;
	const float TURN_SOUND_FX_ON_BUTTON_GUITEXTURE_MAX_WIDTH					= 631f;
	const float TURN_SOUND_FX_ON_BUTTON_GUITEXTURE_MAX_HEIGHT					= 42f;
	const float TURN_SOUND_FX_OFF_BUTTON_GUITEXTURE_MAX_WIDTH					=656f;
	const float TURN_SOUND_FX_OFF_BUTTON_GUITEXTURE_MAX_HEIGHT					= 42f;
	const float TURN_TIMERS_ON_BUTTON_GUITEXTURE_MAX_WIDTH						= 499f;
	const float TURN_TIMERS_ON_BUTTON_GUITEXTURE_MAX_HEIGHT						= 42f;
	const float TURN_TIMERS_OFF_BUTTON_GUITEXTURE_MAX_WIDTH						= 534f;
	const float TURN_TIMERS_OFF_BUTTON_GUITEXTURE_MAX_HEIGHT					= 42f;
	const float BACK_BUTTON_GUITEXTURE_MAX_WIDTH								= 167f;
	const float BACK_BUTTON_GUITEXTURE_MAX_HEIGHT								= 42f;
	const float TURN_WELDELIN_COMPANY_MSGS_ON_BUTTON_GUITEXTURE_MAX_WIDTH			= 913f;
	const float TURN_WELDELIN_COMPANY_MSGS_ON_BUTTON_GUITEXTURE_MAX_HEIGHT			= 42f;
	const float TURN_WELDELIN_COMPANY_MSGS_OFF_BUTTON_GUITEXTURE_MAX_WIDTH			= 940f;
	const float TURN_WELDELIN_COMPANY_MSGS_OFF_BUTTON_GUITEXTURE_MAX_HEIGHT		= 42f;
	
	/// <summary>
	/// Set in Awake; if a scene has more than one OptionsScreen, whichever wakes last is the one
	/// held here.
	/// </summary>
	public static 	OptionsScreen	Instance;
	
	/// <summary>
	/// The overlay is activated and deactivated with the other textures, but Reset never resizes
	/// it.
	/// </summary>
	public 			GUITexture		BgOverlayGUITexture;
	public 			GUITexture		OptionsGUITexture;
	/// <summary>
	/// Each setting has an On texture and an Off texture, and Reset keeps exactly one of each pair
	/// active.
	/// </summary>
	public 			GUITexture		TurnMusicOnButtonGUITexture;
	public 			GUITexture		TurnMusicOffButtonGUITexture;
	public 			GUITexture		TurnSoundFXOnButtonGUITexture;
	public 			GUITexture		TurnSoundFXOffButtonGUITexture;
	public 			GUITexture		TurnTimersOnButtonGUITexture;
	public 			GUITexture		TurnTimersOffButtonGUITexture;
	public 			GUITexture		TurnWeldelinCompanyMsgsOnButtonGUITexture;
	public 			GUITexture		TurnWeldelinCompanyMsgsOffButtonGUITexture;
	public 			GUITexture		BackButtonGUITexture;
	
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
		
		BgOverlayGUITexture.gameObject.SetActive(true);
		OptionsGUITexture.gameObject.SetActive(true);
		BackButtonGUITexture.gameObject.SetActive(true);
		// When a setting is enabled, the Off button is the one shown, so pressing it turns the
		// setting off; when the setting is disabled, the On button is shown. Because this reads
		// the live flags, calling Reset again after a flag changes swaps the visible button.
		if(SoundManager.Instance.PlayBgMusic){
			TurnMusicOnButtonGUITexture.gameObject.SetActive(false);
			TurnMusicOffButtonGUITexture.gameObject.SetActive(true);
		}
		else {
			TurnMusicOnButtonGUITexture.gameObject.SetActive(true);
			TurnMusicOffButtonGUITexture.gameObject.SetActive(false);
		}
		if(SoundManager.Instance.PlaySoundFX){
			TurnSoundFXOnButtonGUITexture.gameObject.SetActive(false);
			TurnSoundFXOffButtonGUITexture.gameObject.SetActive(true);
		}
		else {
			TurnSoundFXOnButtonGUITexture.gameObject.SetActive(true);
			TurnSoundFXOffButtonGUITexture.gameObject.SetActive(false);
		}
		if(CubistryGame.Instance.ShowTimers){
			TurnTimersOnButtonGUITexture.gameObject.SetActive(false);
			TurnTimersOffButtonGUITexture.gameObject.SetActive(true);
		}
		else {
			TurnTimersOnButtonGUITexture.gameObject.SetActive(true);
			TurnTimersOffButtonGUITexture.gameObject.SetActive(false);
		}
		if(CubistryGame.Instance.ShowWeldelinCompanyMsgs){
			TurnWeldelinCompanyMsgsOnButtonGUITexture.gameObject.SetActive(false);
			TurnWeldelinCompanyMsgsOffButtonGUITexture.gameObject.SetActive(true);
		}
		else {
			TurnWeldelinCompanyMsgsOnButtonGUITexture.gameObject.SetActive(true);
			TurnWeldelinCompanyMsgsOffButtonGUITexture.gameObject.SetActive(false);
		}
		
		
		// Update GUI textures.
		float new_width = OPTIONS_GUITEXTURE_MAX_WIDTH*CubistryGame.Instance.ScreenRatioX;
		float new_height = OPTIONS_GUITEXTURE_MAX_HEIGHT*CubistryGame.Instance.ScreenRatioY;
		// Every texture gets the same treatment: its size is the maximum size times the screen
		// ratio, and its inset origin is minus half that size, which centres the texture on its
		// transform position. For example, with ScreenRatioX 0.5 the options title is 655 × 0.5 =
		// 327.5 wide and its x is -163.75.
		float new_x = -(new_width/2f);
		float new_y = -(new_height/2f);
		OptionsGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_height);
		
		new_width = TURN_MUSIC_ON_BUTTON_GUITEXTURE_MAX_WIDTH*CubistryGame.Instance.ScreenRatioX;
		new_height = TURN_MUSIC_ON_BUTTON_GUITEXTURE_MAX_HEIGHT*CubistryGame.Instance.ScreenRatioY;
		new_x = -(new_width/2f);
		new_y = -(new_height/2f);
		TurnMusicOnButtonGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_height);
		
		new_width = TURN_MUSIC_OFF_BUTTON_GUITEXTURE_MAX_WIDTH*CubistryGame.Instance.ScreenRatioX;
		new_height = TURN_MUSIC_OFF_BUTTON_GUITEXTURE_MAX_HEIGHT*CubistryGame.Instance.ScreenRatioY;
		new_x = -(new_width/2f);
		new_y = -(new_height/2f);
		TurnMusicOffButtonGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_height);
		
		new_width = TURN_SOUND_FX_ON_BUTTON_GUITEXTURE_MAX_WIDTH*CubistryGame.Instance.ScreenRatioX;
		new_height = TURN_SOUND_FX_ON_BUTTON_GUITEXTURE_MAX_HEIGHT*CubistryGame.Instance.ScreenRatioY;
		new_x = -(new_width/2f);
		new_y = -(new_height/2f);
		TurnSoundFXOnButtonGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_height);
		
		new_width = TURN_SOUND_FX_OFF_BUTTON_GUITEXTURE_MAX_WIDTH*CubistryGame.Instance.ScreenRatioX;
		new_height = TURN_SOUND_FX_OFF_BUTTON_GUITEXTURE_MAX_HEIGHT*CubistryGame.Instance.ScreenRatioY;
		new_x = -(new_width/2f);
		new_y = -(new_height/2f);
		TurnSoundFXOffButtonGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_height);
		
		new_width = TURN_TIMERS_ON_BUTTON_GUITEXTURE_MAX_WIDTH*CubistryGame.Instance.ScreenRatioX;
		new_height = TURN_TIMERS_ON_BUTTON_GUITEXTURE_MAX_HEIGHT*CubistryGame.Instance.ScreenRatioY;
		new_x = -(new_width/2f);
		new_y = -(new_height/2f);
		TurnTimersOnButtonGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_height);
		
		new_width = TURN_TIMERS_OFF_BUTTON_GUITEXTURE_MAX_WIDTH*CubistryGame.Instance.ScreenRatioX;
		new_height = TURN_TIMERS_OFF_BUTTON_GUITEXTURE_MAX_HEIGHT*CubistryGame.Instance.ScreenRatioY;
		new_x = -(new_width/2f);
		new_y = -(new_height/2f);
		TurnTimersOffButtonGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_height);
		
		new_width = TURN_WELDELIN_COMPANY_MSGS_ON_BUTTON_GUITEXTURE_MAX_WIDTH*CubistryGame.Instance.ScreenRatioX;
		new_height = TURN_WELDELIN_COMPANY_MSGS_ON_BUTTON_GUITEXTURE_MAX_HEIGHT*CubistryGame.Instance.ScreenRatioY;
		new_x = -(new_width/2f);
		new_y = -(new_height/2f);
		TurnWeldelinCompanyMsgsOnButtonGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_height);
		
		new_width = TURN_WELDELIN_COMPANY_MSGS_OFF_BUTTON_GUITEXTURE_MAX_WIDTH*CubistryGame.Instance.ScreenRatioX;
		new_height = TURN_WELDELIN_COMPANY_MSGS_OFF_BUTTON_GUITEXTURE_MAX_HEIGHT*CubistryGame.Instance.ScreenRatioY;
		new_x = -(new_width/2f);
		new_y = -(new_height/2f);
		TurnWeldelinCompanyMsgsOffButtonGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_height);
		
		new_width = BACK_BUTTON_GUITEXTURE_MAX_WIDTH*CubistryGame.Instance.ScreenRatioX;
		new_height = BACK_BUTTON_GUITEXTURE_MAX_HEIGHT*CubistryGame.Instance.ScreenRatioY;
		new_x = -(new_width/2f);
		new_y = -(new_height/2f);
		BackButtonGUITexture.pixelInset = new Rect(new_x, new_y, new_width, new_height);
	}
	
	public void TurnOn () 
	{
		// Reset must run first so that the right toggle buttons are active and sized before the
		// component is enabled.
		Reset ();
		
		// Pause game.
		Time.timeScale = 0;
		// A Time.timeScale of 0 stops time-scaled updates and animation while the screen is open;
		// TurnOff does not set it back.
		enabled = true;
	}
	
	public void TurnOff () 
	{
		ButtonsActive = false;
		
		// Every texture is deactivated, including both buttons of each pair whatever the current
		// settings are, so a later TurnOn rebuilds the whole view through Reset.
		BgOverlayGUITexture.gameObject.SetActive(false);
		OptionsGUITexture.gameObject.SetActive(false);
		BackButtonGUITexture.gameObject.SetActive(false);
		TurnMusicOnButtonGUITexture.gameObject.SetActive(false);
		TurnMusicOffButtonGUITexture.gameObject.SetActive(false);
		TurnSoundFXOnButtonGUITexture.gameObject.SetActive(false);
		TurnSoundFXOffButtonGUITexture.gameObject.SetActive(false);
		TurnTimersOnButtonGUITexture.gameObject.SetActive(false);
		TurnTimersOffButtonGUITexture.gameObject.SetActive(false);
		TurnWeldelinCompanyMsgsOnButtonGUITexture.gameObject.SetActive(false);
		TurnWeldelinCompanyMsgsOffButtonGUITexture.gameObject.SetActive(false);
		
		// Disabling the component stops Unity from calling its per-frame callbacks until TurnOn
		// enables it again.
		enabled = false;
	}	
}
