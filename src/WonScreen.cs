/*
 * Shows and hides the win screen, following the same pattern as the time's-up screen but with a
 * you-won title. Reset activates the overlay, the title and three button textures, then gives the
 * title and buttons centred pixelInsets scaled by the game's screen ratios. TurnOn calls Reset and
 * then enables the component. TurnOff clears ButtonsActive, deactivates those textures and
 * disables the component.
 */
using UnityEngine;

public class WonScreen : ButtonedScreen
{
	/// <summary>
	/// Base pixel sizes; Reset multiplies widths by ScreenRatioX and heights by ScreenRatioY.
	/// </summary>
	private const float YOU_WON_GUITEXTURE_MAX_WIDTH            =  813.0f;
	private const float YOU_WON_GUITEXTURE_MAX_HEIGHT           =  101.0f;
	private const float TWEET_BUTTON_GUITEXTURE_MAX_WIDTH       =  243.0f;
	private const float TWEET_BUTTON_GUITEXTURE_MAX_HEIGHT      =   51.0f;
	private const float PLAY_AGAIN_BUTTON_GUITEXTURE_MAX_WIDTH  =  344.0f;
	private const float PLAY_AGAIN_BUTTON_GUITEXTURE_MAX_HEIGHT =   43.0f;
	private const float STOP_BUTTON_GUITEXTURE_MAX_WIDTH        =  158.0f;
	private const float STOP_BUTTON_GUITEXTURE_MAX_HEIGHT       =   49.0f;
	
	public static WonScreen Instance;
	
	public GUITexture BgOverlayGUITexture;
	public GUITexture YouWonGUITexture;
	public GUITexture TweetButtonGUITexture;
	public GUITexture PlayAgainButtonGUITexture;
	public GUITexture StopButtonGUITexture;

	protected override void Awake()
	{
		base.Awake();
		
		// A later Awake on another instance replaces this reference.
		Instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{}
		
	/// <summary>
	/// After base.Reset, all five textures are activated. Only the title and the buttons get new
	/// insets; the overlay keeps its existing one.
	/// </summary>
	public override void Reset()
	{
		base.Reset();
		
		BgOverlayGUITexture.gameObject.SetActive(true);
		YouWonGUITexture.gameObject.SetActive(true);
		TweetButtonGUITexture.gameObject.SetActive(true);
		PlayAgainButtonGUITexture.gameObject.SetActive(true);
		StopButtonGUITexture.gameObject.SetActive(true);
		
		float pixelWidth;
		float pixelHeight;
		float pixelX;
		float pixelY;
		
		pixelWidth = YOU_WON_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		pixelHeight = YOU_WON_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		// Half-size offsets centre each inset on its transform. For example, with ScreenRatioY 0.5
		// the title height is 50.5 and y is -25.25.
		pixelX = -(pixelWidth  / 2.0f);
		pixelY = -(pixelHeight  / 2.0f);
		YouWonGUITexture.pixelInset = new Rect(pixelX, pixelY, pixelWidth, pixelHeight);
		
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
	/// Sizing happens in Reset before enabled is set, so the screen comes on fully laid out.
	/// </summary>
	public void TurnOn()
	{
		Reset();
		
		enabled = true;
	}
	
	/// <summary>
	/// This is the reverse of TurnOn, except that no sizes are recomputed; ButtonsActive is cleared
	/// first, before the textures are deactivated.
	/// </summary>
	public void TurnOff()
	{
		ButtonsActive = false;

		BgOverlayGUITexture.gameObject.SetActive(false);
		YouWonGUITexture.gameObject.SetActive(false);
		TweetButtonGUITexture.gameObject.SetActive(false);
		PlayAgainButtonGUITexture.gameObject.SetActive(false);
		StopButtonGUITexture.gameObject.SetActive(false);

		enabled = false;
	}
}
