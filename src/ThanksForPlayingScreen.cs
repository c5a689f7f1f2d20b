/*
 * Shows and hides the end-of-game thanks screen built from GUITextures. Reset activates the text
 * and button textures and sizes each one from a fixed base size scaled by the game's ScreenRatioX
 * and ScreenRatioY. TurnOn runs Reset and then enables the component. TurnOff clears
 * ButtonsActive, deactivates the same textures and disables the component. The top message box is
 * never deactivated: it is sized like the others but shown or hidden by moving its x position.
 */
using UnityEngine;

public class ThanksForPlayingScreen : ButtonedScreen
{
	/// <summary>
	/// Base pixel sizes for each texture; Reset multiplies widths by ScreenRatioX and heights by
	/// ScreenRatioY, so the drawn size follows the current screen.
	/// </summary>
	private const float THANKS_FOR_PLAYING_GUITEXTURE_MAX_WIDTH         = 1229.0f;
	private const float THANKS_FOR_PLAYING_GUITEXTURE_MAX_HEIGHT        =  109.0f;
	private const float LIKE_CUBISTRY_GUITEXTURE_MAX_WIDTH              =  507.0f; 
	private const float LIKE_CUBISTRY_GUITEXTURE_MAX_HEIGHT             =   51.0f;
	private const float TWEET_GUITEXTURE_MAX_WIDTH                      =  243.0f;
	private const float TWEET_GUITEXTURE_MAX_HEIGHT                     =   51.0f;
	private const float FOLLOW_CUBISTRY_GUITEXTURE_MAX_WIDTH            =  580.0f; 
	private const float FOLLOW_CUBISTRY_GUITEXTURE_MAX_HEIGHT           =   51.0f;
	private const float EXIT_GUITEXTURE_MAX_WIDTH                       =  148.0f;
	private const float EXIT_GUITEXTURE_MAX_HEIGHT                      =   51.0f;
	private const float MESSAGE_BOX_SCREEN_TOP_GUITEXTURE_MAX_WIDTH     =  936.0f;
	private const float MESSAGE_BOX_SCREEN_TOP_GUITEXTURE_MAX_HEIGHT    =  120.0f;
	
	/// <summary>
	/// Set in Awake, so if several instances exist the one whose Awake ran last is the one stored
	/// here.
	/// </summary>
	public static ThanksForPlayingScreen Instance;
	
	/// <summary>
	/// Unlike the other textures, this one is kept active and is shown or hidden by changing its
	/// transform's x position.
	/// </summary>
	public GUITexture MessageBox_ScreenTop_GUITexture;
	public GUITexture ThanksForPlayingGUITexture;
	public GUITexture LikeCubistryGUITexture;
	public GUITexture TweetGUITexture;
	public GUITexture FollowCubistryGUITexture;
	public GUITexture ExitGUITexture;

	protected override void Awake()
	{
		base.Awake();
		
		Instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{}
		
	/// <summary>
	/// base.Reset runs first, then the textures are activated and their pixelInset rectangles are
	/// rebuilt, so every call sizes them from the current screen ratios.
	/// </summary>
	public override void Reset()
	{
		base.Reset();
		
		ThanksForPlayingGUITexture.gameObject.SetActive(true);
		LikeCubistryGUITexture.gameObject.SetActive(true);
		TweetGUITexture.gameObject.SetActive(true);
		FollowCubistryGUITexture.gameObject.SetActive(true);
		ExitGUITexture.gameObject.SetActive(true);
		
		float pixelWidth;
		float pixelHeight;
		float pixelX;
		float pixelY;
		
		// Each inset is centred on the texture's transform position by offsetting it half its
		// size. For example, with both ratios at 0.5 the width is 614.5 and the height 54.5,
		// giving x = -307.25 and y = -27.25. A ratio of zero gives a zero-size rectangle.
		pixelWidth = THANKS_FOR_PLAYING_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		pixelHeight = THANKS_FOR_PLAYING_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		pixelX = -(pixelWidth  / 2.0f);
		pixelY = -(pixelHeight  / 2.0f);
		ThanksForPlayingGUITexture.pixelInset = new Rect(pixelX, pixelY, pixelWidth, pixelHeight);
		
		pixelWidth = LIKE_CUBISTRY_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		pixelHeight = LIKE_CUBISTRY_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		pixelX = -(pixelWidth  / 2.0f);
		pixelY = -(pixelHeight  / 2.0f);
		LikeCubistryGUITexture.pixelInset = new Rect(pixelX, pixelY, pixelWidth, pixelHeight);
		
		pixelWidth = TWEET_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		pixelHeight = TWEET_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		pixelX = -(pixelWidth  / 2.0f);
		pixelY = -(pixelHeight  / 2.0f);
		TweetGUITexture.pixelInset = new Rect(pixelX, pixelY, pixelWidth, pixelHeight);
		
		pixelWidth = FOLLOW_CUBISTRY_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		pixelHeight = FOLLOW_CUBISTRY_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		pixelX = -(pixelWidth  / 2.0f);
		pixelY = -(pixelHeight  / 2.0f);
		FollowCubistryGUITexture.pixelInset = new Rect(pixelX, pixelY, pixelWidth, pixelHeight);
		
		pixelWidth = EXIT_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		pixelHeight = EXIT_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		pixelX = -(pixelWidth  / 2.0f);
		pixelY = -(pixelHeight  / 2.0f);
		ExitGUITexture.pixelInset = new Rect(pixelX, pixelY, pixelWidth, pixelHeight);
		
		// This texture is sized like the rest, but Reset does not activate it or change its
		// position.
		pixelWidth = MESSAGE_BOX_SCREEN_TOP_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		pixelHeight = MESSAGE_BOX_SCREEN_TOP_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		pixelX = -(pixelWidth / 2.0f);
		pixelY = -(pixelHeight / 2.0f);
		MessageBox_ScreenTop_GUITexture.pixelInset = new Rect(pixelX, pixelY, pixelWidth, pixelHeight);
	}
	
	/// <summary>
	/// Reset runs before enabled is set, so sizes and active states are in place by the time the
	/// component is enabled.
	/// </summary>
	public void TurnOn()
	{
		Reset();
		
		// The message box is moved to x = 0.5, the horizontal centre in viewport coordinates, only
		// when this flag is true; otherwise it keeps its current x.
		if(CubistryGame.Instance.ShowWeldelinCompanyMsgs == true)
		{
			MessageBox_ScreenTop_GUITexture.transform.position = new Vector3(0.5f, MessageBox_ScreenTop_GUITexture.transform.position.y, MessageBox_ScreenTop_GUITexture.transform.position.z);
		}
		
		enabled = true;
	}
	
	/// <summary>
	/// Hides the screen without calling Reset; a later TurnOn rebuilds every inset and reactivates
	/// the textures.
	/// </summary>
	public void TurnOff()
	{
		ButtonsActive = false;

		ThanksForPlayingGUITexture.gameObject.SetActive(false);
		LikeCubistryGUITexture.gameObject.SetActive(false);
		TweetGUITexture.gameObject.SetActive(false);
		FollowCubistryGUITexture.gameObject.SetActive(false);
		ExitGUITexture.gameObject.SetActive(false);

		// x = 100 lies far outside the 0-to-1 viewport range, which moves the message box off
		// screen while leaving it active.
		MessageBox_ScreenTop_GUITexture.transform.position = new Vector3(100.0f, MessageBox_ScreenTop_GUITexture.transform.position.y, MessageBox_ScreenTop_GUITexture.transform.position.z);
		enabled = false;
	}
}
