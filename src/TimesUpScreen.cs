/*
 * Shows and hides the time's-up screen built from GUITextures. Reset activates the overlay, the
 * title and three button textures, then sizes the title and buttons from base sizes scaled by the
 * game's ScreenRatioX and ScreenRatioY. TurnOn calls Reset before enabling the component. TurnOff
 * clears ButtonsActive, deactivates the same textures and disables the component.
 */
using UnityEngine;

public class TimesUpScreen : ButtonedScreen
{
	/// <summary>
	/// Base pixel sizes; widths are scaled by ScreenRatioX and heights by ScreenRatioY in Reset.
	/// </summary>
	private const float TIMES_UP_GUITEXTURE_MAX_WIDTH           =  850.0f;
	private const float TIMES_UP_GUITEXTURE_MAX_HEIGHT          =  100.0f;
	private const float TWEET_BUTTON_GUITEXTURE_MAX_WIDTH       =  243.0f;
	private const float TWEET_BUTTON_GUITEXTURE_MAX_HEIGHT      =   51.0f;
	private const float PLAY_AGAIN_BUTTON_GUITEXTURE_MAX_WIDTH  =  344.0f;
	private const float PLAY_AGAIN_BUTTON_GUITEXTURE_MAX_HEIGHT =   43.0f;
	private const float STOP_BUTTON_GUITEXTURE_MAX_WIDTH        =  158.0f;
	private const float STOP_BUTTON_GUITEXTURE_MAX_HEIGHT       =   49.0f;
	
	public static TimesUpScreen Instance;
	
	public GUITexture BgOverlayGUITexture;
	public GUITexture TimesUpGUITexture;
	public GUITexture TweetButtonGUITexture;
	public GUITexture PlayAgainButtonGUITexture;
	public GUITexture StopButtonGUITexture;

	protected override void Awake()
	{
		base.Awake();
		
		// The most recent Awake overwrites this static reference.
		Instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{}
		
	/// <summary>
	/// Runs base.Reset first. The overlay is only activated here; its pixelInset is left unchanged.
	/// </summary>
	public override void Reset()
	{
		base.Reset();
		
		BgOverlayGUITexture.gameObject.SetActive(true);
		TimesUpGUITexture.gameObject.SetActive(true);
		TweetButtonGUITexture.gameObject.SetActive(true);
		PlayAgainButtonGUITexture.gameObject.SetActive(true);
		StopButtonGUITexture.gameObject.SetActive(true);
		
		float pixelWidth;
		float pixelHeight;
		float pixelX;
		float pixelY;
		
		pixelWidth = TIMES_UP_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		pixelHeight = TIMES_UP_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		// Offsetting by half the size centres the inset on the transform position. For example,
		// with ScreenRatioX 0.5 the width is 425 and x is -212.5.
		pixelX = -(pixelWidth  / 2.0f);
		pixelY = -(pixelHeight  / 2.0f);
		TimesUpGUITexture.pixelInset = new Rect(pixelX, pixelY, pixelWidth, pixelHeight);
		
		pixelWidth = TWEET_BUTTON_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		pixelHeight = TWEET_BUTTON_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		pixelX = -(pixelWidth  / 2.0f);
		pixelY = -(pixelHeight  / 2.0f);
		TweetButtonGUITexture.pixelInset = new Rect(pixelX, pixelY, pixelWidth, pixelHeight);
		
		pixelWidth = PLAY_AGAIN_BUTTON_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		pixelHeight = PLAY_AGAIN_BUTTON_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		pixelX = -(pixelWidth  / 2.0f);
		pixelY = -(pixelHeight  / 2.0f);
		PlayAgainButtonGUITexture.pixelInset = new Rect(pixelX, pixelY, pixelWidth, pixelHeight);
		
		pixelWidth = STOP_BUTTON_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		pixelHeight = STOP_BUTTON_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		pixelX = -(pixelWidth  / 2.0f);
		pixelY = -(pixelHeight  / 2.0f);
		StopButtonGUITexture.pixelInset = new Rect(pixelX, pixelY, pixelWidth, pixelHeight);
	}
	
	/// <summary>
	/// Reset comes first so the textures are active and sized before the component is enabled.
	/// </summary>
	public void TurnOn()
	{
		Reset();
		
		enabled = true;
	}
	
	/// <summary>
	/// ButtonsActive is cleared before the textures are hidden. No sizes are recomputed here; that
	/// waits for the next TurnOn.
	/// </summary>
	public void TurnOff()
	{
		ButtonsActive = false;

		BgOverlayGUITexture.gameObject.SetActive(false);
		TimesUpGUITexture.gameObject.SetActive(false);
		TweetButtonGUITexture.gameObject.SetActive(false);
		PlayAgainButtonGUITexture.gameObject.SetActive(false);
		StopButtonGUITexture.gameObject.SetActive(false);

		enabled = false;
	}
}
