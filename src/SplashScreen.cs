using UnityEngine;

/// <summary>
/// Shows Splash screen, responds to taps, and controls overlays.
/// </summary>
public class SplashScreen : ButtonedScreen {
   	
   	/// <summary>
   	/// Design-size width and height of each texture. Reset multiplies the width by ScreenRatioX and
   	/// the height by ScreenRatioY, so with both ratios at 0.5 the letters get a 60 by 73 pixel
   	/// inset.
   	/// </summary>
   	private const float	LETTERS_GUITEXTURE_MAX_WIDTH = 120.0f;
	private const float	LETTERS_GUITEXTURE_MAX_HEIGHT = 146.0f;
   	
   	private const float	TRADEMARK_NOTICE_GUITEXTURE_MAX_WIDTH = 74.0f;
	private const float	TRADEMARK_NOTICE_GUITEXTURE_MAX_HEIGHT = 38.0f;
   	
   	private const float	PLAY_BUTTON_GUITEXTURE_MAX_WIDTH = 240.0f;
	private const float	PLAY_BUTTON_GUITEXTURE_MAX_HEIGHT = 46.0f;
   	
   	private const float	LEADERBOARDS_BUTTON_GUITEXTURE_MAX_WIDTH = 600.0f;
	private const float	LEADERBOARDS_BUTTON_GUITEXTURE_MAX_HEIGHT = 46.0f;
   	
   	private const float	CREDITS_BUTTON_GUITEXTURE_MAX_WIDTH = 314.0f;
	private const float	CREDITS_BUTTON_GUITEXTURE_MAX_HEIGHT = 46.0f;
   	
   	private const float	QUIT_BUTTON_GUITEXTURE_MAX_WIDTH = 202.0f;
	private const float	QUIT_BUTTON_GUITEXTURE_MAX_HEIGHT = 46.0f;
   	
   	private const float	COPYRIGHT_NOTICE_GUITEXTURE_MAX_WIDTH = 504.0f;
	private const float	COPYRIGHT_NOTICE_GUITEXTURE_MAX_HEIGHT = 34.0f;
   	
   	/// <summary>
   	/// The message bar is the one element whose size is set here but whose active state this class
   	/// never changes; it is shown or hidden only by moving it.
   	/// </summary>
   	private const float	MESSAGE_BOX_SCREEN_BOTTOM_GUITEXTURE_MAX_WIDTH = 936.0f;
	private const float	MESSAGE_BOX_SCREEN_BOTTOM_GUITEXTURE_MAX_HEIGHT = 120.0f;
   	
   	/// <summary>
   	/// Each letter takes 0.05 s to fade in and the next starts 0.02 s after, so letter n starts at
   	/// about 0.5 + (n - 1) x 0.07 s: the first at 0.5 s, the eighth at 0.99 s, ending at 1.04 s.
   	/// </summary>
   	private const float CUBISTRY_LETTERS_FADE_UP_DURATION = 0.05f;
   	private const float CUBISTRY_LETTERS_PAUSE_BEFORE_NEXT_LETTER = 0.02f;
   	
   	private const float CUBISTRY_LETTER1_C_FADE_UP_START_TIME = 0.5f;
   	private const float CUBISTRY_LETTER1_C_FADE_UP_END_TIME = CUBISTRY_LETTER1_C_FADE_UP_START_TIME + CUBISTRY_LETTERS_FADE_UP_DURATION;
   	
   	private const float CUBISTRY_LETTER2_U_FADE_UP_START_TIME = CUBISTRY_LETTER1_C_FADE_UP_END_TIME + CUBISTRY_LETTERS_PAUSE_BEFORE_NEXT_LETTER;
   	private const float CUBISTRY_LETTER2_U_FADE_UP_END_TIME = CUBISTRY_LETTER2_U_FADE_UP_START_TIME + CUBISTRY_LETTERS_FADE_UP_DURATION;
   	
   	private const float CUBISTRY_LETTER3_B_FADE_UP_START_TIME = CUBISTRY_LETTER2_U_FADE_UP_END_TIME + CUBISTRY_LETTERS_PAUSE_BEFORE_NEXT_LETTER;
   	private const float CUBISTRY_LETTER3_B_FADE_UP_END_TIME = CUBISTRY_LETTER3_B_FADE_UP_START_TIME + CUBISTRY_LETTERS_FADE_UP_DURATION;
   	
   	private const float CUBISTRY_LETTER4_I_FADE_UP_START_TIME = CUBISTRY_LETTER3_B_FADE_UP_END_TIME + CUBISTRY_LETTERS_PAUSE_BEFORE_NEXT_LETTER;
   	private const float CUBISTRY_LETTER4_I_FADE_UP_END_TIME = CUBISTRY_LETTER4_I_FADE_UP_START_TIME + CUBISTRY_LETTERS_FADE_UP_DURATION;
   	
   	private const float CUBISTRY_LETTER5_S_FADE_UP_START_TIME = CUBISTRY_LETTER4_I_FADE_UP_END_TIME + CUBISTRY_LETTERS_PAUSE_BEFORE_NEXT_LETTER;
   	private const float CUBISTRY_LETTER5_S_FADE_UP_END_TIME = CUBISTRY_LETTER5_S_FADE_UP_START_TIME + CUBISTRY_LETTERS_FADE_UP_DURATION;
   	
   	private const float CUBISTRY_LETTER6_T_FADE_UP_START_TIME = CUBISTRY_LETTER5_S_FADE_UP_END_TIME + CUBISTRY_LETTERS_PAUSE_BEFORE_NEXT_LETTER;
   	private const float CUBISTRY_LETTER6_T_FADE_UP_END_TIME = CUBISTRY_LETTER6_T_FADE_UP_START_TIME + CUBISTRY_LETTERS_FADE_UP_DURATION;
   	
   	private const float CUBISTRY_LETTER7_R_FADE_UP_START_TIME = CUBISTRY_LETTER6_T_FADE_UP_END_TIME + CUBISTRY_LETTERS_PAUSE_BEFORE_NEXT_LETTER;
   	private const float CUBISTRY_LETTER7_R_FADE_UP_END_TIME = CUBISTRY_LETTER7_R_FADE_UP_START_TIME + CUBISTRY_LETTERS_FADE_UP_DURATION;
   	
   	/// <summary>
   	/// Update also fades the trademark notice in this window, so it appears with the last letter
   	/// rather than having its own timing.
   	/// </summary>
   	private const float CUBISTRY_LETTER8_Y_FADE_UP_START_TIME = CUBISTRY_LETTER7_R_FADE_UP_END_TIME + CUBISTRY_LETTERS_PAUSE_BEFORE_NEXT_LETTER;
   	private const float CUBISTRY_LETTER8_Y_FADE_UP_END_TIME = CUBISTRY_LETTER8_Y_FADE_UP_START_TIME + CUBISTRY_LETTERS_FADE_UP_DURATION;
   	
   	private const float PAUSE_BEFORE_BUTTONS_FADE_UP_START = 0.2f;
   	
   	private const float BUTTONS_FADE_UP_DURATION = 0.25f;
   	/// <summary>
   	/// Buttons fade from about 1.04 + 0.2 = 1.24 s to 1.49 s.
   	/// </summary>
   	private const float BUTTONS_FADE_UP_START_TIME = CUBISTRY_LETTER8_Y_FADE_UP_END_TIME + PAUSE_BEFORE_BUTTONS_FADE_UP_START;
   	private const float BUTTONS_FADE_UP_END_TIME = BUTTONS_FADE_UP_START_TIME + BUTTONS_FADE_UP_DURATION;
   	
   	private const float PAUSE_BEFORE_COPYRIGHT_NOTICE_FADE_UP_START = 0.1f;
   	
   	private const float COPYRIGHT_NOTICE_FADE_UP_DURATION = 0.1f;
   	private const float COPYRIGHT_NOTICE_FADE_UP_START_TIME = BUTTONS_FADE_UP_END_TIME + PAUSE_BEFORE_COPYRIGHT_NOTICE_FADE_UP_START;
   	private const float COPYRIGHT_NOTICE_FADE_UP_END_TIME = COPYRIGHT_NOTICE_FADE_UP_START_TIME + COPYRIGHT_NOTICE_FADE_UP_DURATION;
   	
   	private const float SCREEN_FADE_OUT_DURATION = 0.3f;
   	
   	//-- Statics
   	public static SplashScreen Instance;
   	
   	//-- Editor references
	public GUITexture	Letter1_C_GUITexture;
	public GUITexture	Letter2_U_GUITexture;
	public GUITexture	Letter3_B_GUITexture;
	public GUITexture	Letter4_I_GUITexture;
	public GUITexture	Letter5_S_GUITexture;
	public GUITexture	Letter6_T_GUITexture;
	public GUITexture	Letter7_R_GUITexture;
	public GUITexture	Letter8_Y_GUITexture;
	/// <summary>
	/// Has no timing constants of its own; it follows the eighth letter's window.
	/// </summary>
	public GUITexture 	TrademarkNoticeGUITexture;
	public GUITexture	PlayButtonGUITexture;
	public GUITexture	LeaderboardsButtonGUITexture;
	public GUITexture	QuitButtonGUITexture;
	public GUITexture	CreditsButtonGUITexture;
	public GUITexture	CopyrightNoticeGUITexture;
	/// <summary>
	/// Sized by Reset but never activated there; its visibility comes from its x position alone.
	/// </summary>
	public GUITexture 	MessageBox_ScreenBottom_GUITexture;
	
	/// <summary>
	/// Seconds since the last Reset, summed from Time.deltaTime while the component is enabled.
	/// Every fade in Update depends only on this value and the constants, so writing it jumps the
	/// whole intro to that moment.
	/// </summary>
	private float timer;
	
   	/// <summary>
   	/// If more than one SplashScreen wakes, Instance ends up pointing at whichever ran Awake last.
   	/// </summary>
   	protected override void Awake()
	{
		//-- Call base method
		base.Awake();
		
		//-- Set static reference to this instance
		Instance = this;
	}
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	/// <summary>
	/// Returns the screen to its first frame: timer at 0, all fourteen intro textures active but
	/// transparent, every texture resized to the current screen ratios, and the splash music
	/// started. It does not enable the component; TurnOn does that after calling it.
	/// </summary>
	public override void Reset()
	{
		//-- Call base method
		base.Reset();
		
		//-- Initialize timer
		timer = 0.0f;
		
		//-- Make all sprites visible
		Letter1_C_GUITexture.gameObject.SetActive(true);
		// Activated here but left at alpha 0 below, so each texture exists from this point yet
		// draws nothing until Update raises its alpha.
		Letter2_U_GUITexture.gameObject.SetActive(true);
		Letter3_B_GUITexture.gameObject.SetActive(true);
		Letter4_I_GUITexture.gameObject.SetActive(true);
		Letter5_S_GUITexture.gameObject.SetActive(true);
		Letter6_T_GUITexture.gameObject.SetActive(true);
		Letter7_R_GUITexture.gameObject.SetActive(true);
		Letter8_Y_GUITexture.gameObject.SetActive(true);
		TrademarkNoticeGUITexture.gameObject.SetActive(true);
		PlayButtonGUITexture.gameObject.SetActive(true);
		LeaderboardsButtonGUITexture.gameObject.SetActive(true);
		QuitButtonGUITexture.gameObject.SetActive(true);
		CreditsButtonGUITexture.gameObject.SetActive(true);
		CopyrightNoticeGUITexture.gameObject.SetActive(true);
		
		//-- Hide sprites by making them completely transparent
		Letter1_C_GUITexture.color = new Color(Letter1_C_GUITexture.color.r, Letter1_C_GUITexture.color.g, Letter1_C_GUITexture.color.b, 0.0f); //-- Alpha changed to 0.0f
		// Only alpha is zeroed; r, g and b are copied back so any tint set on a texture survives
		// the fade.
		Letter2_U_GUITexture.color = new Color(Letter2_U_GUITexture.color.r, Letter2_U_GUITexture.color.g, Letter2_U_GUITexture.color.b, 0.0f); //-- Alpha changed to 0.0f
		Letter3_B_GUITexture.color = new Color(Letter3_B_GUITexture.color.r, Letter3_B_GUITexture.color.g, Letter3_B_GUITexture.color.b, 0.0f); //-- Alpha changed to 0.0f
		Letter4_I_GUITexture.color = new Color(Letter4_I_GUITexture.color.r, Letter4_I_GUITexture.color.g, Letter4_I_GUITexture.color.b, 0.0f); //-- Alpha changed to 0.0f
		Letter5_S_GUITexture.color = new Color(Letter5_S_GUITexture.color.r, Letter5_S_GUITexture.color.g, Letter5_S_GUITexture.color.b, 0.0f); //-- Alpha changed to 0.0f
		Letter6_T_GUITexture.color = new Color(Letter6_T_GUITexture.color.r, Letter6_T_GUITexture.color.g, Letter6_T_GUITexture.color.b, 0.0f); //-- Alpha changed to 0.0f
		Letter7_R_GUITexture.color = new Color(Letter7_R_GUITexture.color.r, Letter7_R_GUITexture.color.g, Letter7_R_GUITexture.color.b, 0.0f); //-- Alpha changed to 0.0f
		Letter8_Y_GUITexture.color = new Color(Letter8_Y_GUITexture.color.r, Letter8_Y_GUITexture.color.g, Letter8_Y_GUITexture.color.b, 0.0f); //-- Alpha changed to 0.0f
		TrademarkNoticeGUITexture.color = new Color(TrademarkNoticeGUITexture.color.r, TrademarkNoticeGUITexture.color.g, TrademarkNoticeGUITexture.color.b, 0.0f); //-- Alpha changed to 0.0f
		PlayButtonGUITexture.color = new Color(PlayButtonGUITexture.color.r, PlayButtonGUITexture.color.g, PlayButtonGUITexture.color.b, 0.0f); //-- Alpha changed to 0.0f
		LeaderboardsButtonGUITexture.color = new Color(LeaderboardsButtonGUITexture.color.r, LeaderboardsButtonGUITexture.color.g, LeaderboardsButtonGUITexture.color.b, 0.0f); //-- Alpha changed to 0.0f
		QuitButtonGUITexture.color = new Color(QuitButtonGUITexture.color.r, QuitButtonGUITexture.color.g, QuitButtonGUITexture.color.b, 0.0f); //-- Alpha changed to 0.0f
		CreditsButtonGUITexture.color = new Color(CreditsButtonGUITexture.color.r, CreditsButtonGUITexture.color.g, CreditsButtonGUITexture.color.b, 0.0f); //-- Alpha changed to 0.0f
		CopyrightNoticeGUITexture.color = new Color(CopyrightNoticeGUITexture.color.r, CopyrightNoticeGUITexture.color.g, CopyrightNoticeGUITexture.color.b, 0.0f); //-- Alpha changed to 0.0f
		
		//-- Set position/scale of GUITextures
		float guitextureWidth = LETTERS_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		// Width and height are scaled by separate ratios, so a texture's shape follows the
		// screen's shape rather than keeping its design aspect.
		float guitextureHeight = LETTERS_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		// A negative half-size offset centres the inset on the object's transform position, so
		// placement comes from each transform and only the size comes from here. A width of 120
		// gives x = -60, spanning -60 to 60 around that point.
		float guitextureX = -guitextureWidth / 2.0f;
		float guitextureY = -guitextureHeight / 2.0f;
		Letter1_C_GUITexture.pixelInset = new Rect(guitextureX, guitextureY, guitextureWidth, guitextureHeight);
		Letter2_U_GUITexture.pixelInset = new Rect(guitextureX, guitextureY, guitextureWidth, guitextureHeight);
		Letter3_B_GUITexture.pixelInset = new Rect(guitextureX, guitextureY, guitextureWidth, guitextureHeight);
		Letter4_I_GUITexture.pixelInset = new Rect(guitextureX, guitextureY, guitextureWidth, guitextureHeight);
		Letter5_S_GUITexture.pixelInset = new Rect(guitextureX, guitextureY, guitextureWidth, guitextureHeight);
		Letter6_T_GUITexture.pixelInset = new Rect(guitextureX, guitextureY, guitextureWidth, guitextureHeight);
		Letter7_R_GUITexture.pixelInset = new Rect(guitextureX, guitextureY, guitextureWidth, guitextureHeight);
		Letter8_Y_GUITexture.pixelInset = new Rect(guitextureX, guitextureY, guitextureWidth, guitextureHeight);
		
		// The same four steps repeat with each element's design size; the trademark notice at 74
		// by 38 with both ratios at 1 gets an inset of (-37, -19, 74, 38).
		guitextureWidth = TRADEMARK_NOTICE_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guitextureHeight = TRADEMARK_NOTICE_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guitextureX = -guitextureWidth / 2.0f;
		guitextureY = -guitextureHeight / 2.0f;
		TrademarkNoticeGUITexture.pixelInset = new Rect(guitextureX, guitextureY, guitextureWidth, guitextureHeight);
		
		guitextureWidth = PLAY_BUTTON_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guitextureHeight = PLAY_BUTTON_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guitextureX = -guitextureWidth / 2.0f;
		guitextureY = -guitextureHeight / 2.0f;
		PlayButtonGUITexture.pixelInset = new Rect(guitextureX, guitextureY, guitextureWidth, guitextureHeight);
		
		guitextureWidth = LEADERBOARDS_BUTTON_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guitextureHeight = LEADERBOARDS_BUTTON_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guitextureX = -guitextureWidth / 2.0f;
		guitextureY = -guitextureHeight / 2.0f;
		LeaderboardsButtonGUITexture.pixelInset = new Rect(guitextureX, guitextureY, guitextureWidth, guitextureHeight);
		
		guitextureWidth = QUIT_BUTTON_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guitextureHeight = QUIT_BUTTON_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guitextureX = -guitextureWidth / 2.0f;
		guitextureY = -guitextureHeight / 2.0f;
		QuitButtonGUITexture.pixelInset = new Rect(guitextureX, guitextureY, guitextureWidth, guitextureHeight);
		
		guitextureWidth = CREDITS_BUTTON_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guitextureHeight = CREDITS_BUTTON_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guitextureX = -guitextureWidth / 2.0f;
		guitextureY = -guitextureHeight / 2.0f;
		CreditsButtonGUITexture.pixelInset = new Rect(guitextureX, guitextureY, guitextureWidth, guitextureHeight);
		
		guitextureWidth = COPYRIGHT_NOTICE_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guitextureHeight = COPYRIGHT_NOTICE_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guitextureX = -guitextureWidth / 2.0f;
		guitextureY = -guitextureHeight / 2.0f;
		CopyrightNoticeGUITexture.pixelInset = new Rect(guitextureX, guitextureY, guitextureWidth, guitextureHeight);
		
		// Resized even though Reset leaves the bar where it is; it only comes into view once
		// Update moves it.
		guitextureWidth = MESSAGE_BOX_SCREEN_BOTTOM_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		guitextureHeight = MESSAGE_BOX_SCREEN_BOTTOM_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		guitextureX = -guitextureWidth / 2.0f;
		guitextureY = -guitextureHeight / 2.0f;
		MessageBox_ScreenBottom_GUITexture.pixelInset = new Rect(guitextureX, guitextureY, guitextureWidth, guitextureHeight);
		
		//-- Play splash screen background music
		SoundManager.Instance.PlaySplashScreenBgMusic();
	}
	
	// Update is called once per frame
	protected override void Update () {
		
		//-- Call base method
		base.Update();
		
		//-- Update timer
		timer += Time.deltaTime;
		
		//-- If a key is pressed, skip the rest of the intro
		if(Input.anyKeyDown && timer < COPYRIGHT_NOTICE_FADE_UP_END_TIME)
		{
			timer = COPYRIGHT_NOTICE_FADE_UP_END_TIME;
		}
		
		//-- Fade up letters
		if(timer >= CUBISTRY_LETTER1_C_FADE_UP_START_TIME && timer <= CUBISTRY_LETTER1_C_FADE_UP_END_TIME)
		{
			// Inside the inclusive window alpha rises linearly from 0 to 0.5 rather than to 1; at
			// 0.525 s it is (0.025 / 0.05) / 2 = 0.25.
			Letter1_C_GUITexture.color = new Color(
				Letter1_C_GUITexture.color.r,
				Letter1_C_GUITexture.color.g,
				Letter1_C_GUITexture.color.b,
				(timer - CUBISTRY_LETTER1_C_FADE_UP_START_TIME) / CUBISTRY_LETTERS_FADE_UP_DURATION / 2.0f);
		}
		else if(timer > CUBISTRY_LETTER1_C_FADE_UP_END_TIME)
		{
			// Past the window the alpha is pinned at 0.5 every frame, so a long frame that skips
			// the whole 0.05 s window still leaves the letter fully faded in.
			Letter1_C_GUITexture.color = new Color(
				Letter1_C_GUITexture.color.r,
				Letter1_C_GUITexture.color.g,
				Letter1_C_GUITexture.color.b,
				0.5f);
		}
		
		// The other letters follow the same two-branch pattern with their own windows. Before a
		// window opens neither branch runs, and the alpha stays at the 0 written by Reset.
		if(timer >= CUBISTRY_LETTER2_U_FADE_UP_START_TIME && timer <= CUBISTRY_LETTER2_U_FADE_UP_END_TIME)
		{
			Letter2_U_GUITexture.color = new Color(
				Letter2_U_GUITexture.color.r,
				Letter2_U_GUITexture.color.g,
				Letter2_U_GUITexture.color.b,
				(timer - CUBISTRY_LETTER2_U_FADE_UP_START_TIME) / CUBISTRY_LETTERS_FADE_UP_DURATION / 2.0f);
		}
		else if(timer > CUBISTRY_LETTER2_U_FADE_UP_END_TIME)
		{
			Letter2_U_GUITexture.color = new Color(
				Letter2_U_GUITexture.color.r,
				Letter2_U_GUITexture.color.g,
				Letter2_U_GUITexture.color.b,
				0.5f);
		}
		
		if(timer >= CUBISTRY_LETTER3_B_FADE_UP_START_TIME && timer <= CUBISTRY_LETTER3_B_FADE_UP_END_TIME)
		{
			Letter3_B_GUITexture.color = new Color(
				Letter3_B_GUITexture.color.r,
				Letter3_B_GUITexture.color.g,
				Letter3_B_GUITexture.color.b,
				(timer - CUBISTRY_LETTER3_B_FADE_UP_START_TIME) / CUBISTRY_LETTERS_FADE_UP_DURATION / 2.0f);
		}
		else if(timer > CUBISTRY_LETTER3_B_FADE_UP_END_TIME)
		{
			Letter3_B_GUITexture.color = new Color(
				Letter3_B_GUITexture.color.r,
				Letter3_B_GUITexture.color.g,
				Letter3_B_GUITexture.color.b,
				0.5f);
		}
		
		if(timer >= CUBISTRY_LETTER4_I_FADE_UP_START_TIME && timer <= CUBISTRY_LETTER4_I_FADE_UP_END_TIME)
		{
			Letter4_I_GUITexture.color = new Color(
				Letter4_I_GUITexture.color.r,
				Letter4_I_GUITexture.color.g,
				Letter4_I_GUITexture.color.b,
				(timer - CUBISTRY_LETTER4_I_FADE_UP_START_TIME) / CUBISTRY_LETTERS_FADE_UP_DURATION / 2.0f);
		}
		else if(timer > CUBISTRY_LETTER4_I_FADE_UP_END_TIME)
		{
			Letter4_I_GUITexture.color = new Color(
				Letter4_I_GUITexture.color.r,
				Letter4_I_GUITexture.color.g,
				Letter4_I_GUITexture.color.b,
				0.5f);
		}
		
		if(timer >= CUBISTRY_LETTER5_S_FADE_UP_START_TIME && timer <= CUBISTRY_LETTER5_S_FADE_UP_END_TIME)
		{
			Letter5_S_GUITexture.color = new Color(
				Letter5_S_GUITexture.color.r,
				Letter5_S_GUITexture.color.g,
				Letter5_S_GUITexture.color.b,
				(timer - CUBISTRY_LETTER5_S_FADE_UP_START_TIME) / CUBISTRY_LETTERS_FADE_UP_DURATION / 2.0f);
		}
		else if(timer > CUBISTRY_LETTER5_S_FADE_UP_END_TIME)
		{
			Letter5_S_GUITexture.color = new Color(
				Letter5_S_GUITexture.color.r,
				Letter5_S_GUITexture.color.g,
				Letter5_S_GUITexture.color.b,
				0.5f);
		}
		
		if(timer >= CUBISTRY_LETTER6_T_FADE_UP_START_TIME && timer <= CUBISTRY_LETTER6_T_FADE_UP_END_TIME)
		{
			Letter6_T_GUITexture.color = new Color(
				Letter6_T_GUITexture.color.r,
				Letter6_T_GUITexture.color.g,
				Letter6_T_GUITexture.color.b,
				(timer - CUBISTRY_LETTER6_T_FADE_UP_START_TIME) / CUBISTRY_LETTERS_FADE_UP_DURATION / 2.0f);
		}
		else if(timer > CUBISTRY_LETTER6_T_FADE_UP_END_TIME)
		{
			Letter6_T_GUITexture.color = new Color(
				Letter6_T_GUITexture.color.r,
				Letter6_T_GUITexture.color.g,
				Letter6_T_GUITexture.color.b,
				0.5f);
		}
		
		if(timer >= CUBISTRY_LETTER7_R_FADE_UP_START_TIME && timer <= CUBISTRY_LETTER7_R_FADE_UP_END_TIME)
		{
			Letter7_R_GUITexture.color = new Color(
				Letter7_R_GUITexture.color.r,
				Letter7_R_GUITexture.color.g,
				Letter7_R_GUITexture.color.b,
				(timer - CUBISTRY_LETTER7_R_FADE_UP_START_TIME) / CUBISTRY_LETTERS_FADE_UP_DURATION / 2.0f);
		}
		else if(timer > CUBISTRY_LETTER7_R_FADE_UP_END_TIME)
		{
			Letter7_R_GUITexture.color = new Color(
				Letter7_R_GUITexture.color.r,
				Letter7_R_GUITexture.color.g,
				Letter7_R_GUITexture.color.b,
				0.5f);
		}
		
		if(timer >= CUBISTRY_LETTER8_Y_FADE_UP_START_TIME && timer <= CUBISTRY_LETTER8_Y_FADE_UP_END_TIME)
		{
			// Computed once so the eighth letter and the trademark notice get identical alpha on
			// each frame of this window.
			float newAlpha = (timer - CUBISTRY_LETTER8_Y_FADE_UP_START_TIME) / CUBISTRY_LETTERS_FADE_UP_DURATION / 2.0f;
			
			Letter8_Y_GUITexture.color = new Color(
				Letter8_Y_GUITexture.color.r,
				Letter8_Y_GUITexture.color.g,
				Letter8_Y_GUITexture.color.b,
				newAlpha);
			TrademarkNoticeGUITexture.color = new Color(
				TrademarkNoticeGUITexture.color.r,
				TrademarkNoticeGUITexture.color.g,
				TrademarkNoticeGUITexture.color.b,
				newAlpha);
		}
		else if(timer > CUBISTRY_LETTER8_Y_FADE_UP_END_TIME)
		{
			Letter8_Y_GUITexture.color = new Color(
				Letter8_Y_GUITexture.color.r,
				Letter8_Y_GUITexture.color.g,
				Letter8_Y_GUITexture.color.b,
				0.5f);
			TrademarkNoticeGUITexture.color = new Color(
				TrademarkNoticeGUITexture.color.r,
				TrademarkNoticeGUITexture.color.g,
				TrademarkNoticeGUITexture.color.b,
				0.5f);
		}
		
		// All four buttons share one 0.25 s window with the same halving; at 1.365 s the alpha is
		// (0.125 / 0.25) / 2 = 0.25.
		if(timer >= BUTTONS_FADE_UP_START_TIME && timer <= BUTTONS_FADE_UP_END_TIME)
		{
			//-- Determine new alpha value
			float newAlpha = (timer - BUTTONS_FADE_UP_START_TIME) / BUTTONS_FADE_UP_DURATION / 2.0f;
			
			//-- Play button
			PlayButtonGUITexture.color = new Color(
				PlayButtonGUITexture.color.r,
				PlayButtonGUITexture.color.g,
				PlayButtonGUITexture.color.b,
				newAlpha);
			
			//-- Leaderboards button
			LeaderboardsButtonGUITexture.color = new Color(
				LeaderboardsButtonGUITexture.color.r,
				LeaderboardsButtonGUITexture.color.g,
				LeaderboardsButtonGUITexture.color.b,
				newAlpha);
				
			//-- Quit button
			QuitButtonGUITexture.color = new Color(
				QuitButtonGUITexture.color.r,
				QuitButtonGUITexture.color.g,
				QuitButtonGUITexture.color.b,
				newAlpha);
				
			//-- Credits button
			CreditsButtonGUITexture.color = new Color(
				CreditsButtonGUITexture.color.r,
				CreditsButtonGUITexture.color.g,
				CreditsButtonGUITexture.color.b,
				newAlpha);
		}
		else if(timer > BUTTONS_FADE_UP_END_TIME)
		{
			PlayButtonGUITexture.color = new Color(
				PlayButtonGUITexture.color.r,
				PlayButtonGUITexture.color.g,
				PlayButtonGUITexture.color.b,
				0.5f);
				
			LeaderboardsButtonGUITexture.color = new Color(
				LeaderboardsButtonGUITexture.color.r,
				LeaderboardsButtonGUITexture.color.g,
				LeaderboardsButtonGUITexture.color.b,
				0.5f);
					
			QuitButtonGUITexture.color = new Color(
				QuitButtonGUITexture.color.r,
				QuitButtonGUITexture.color.g,
				QuitButtonGUITexture.color.b,
				0.5f);
						
			CreditsButtonGUITexture.color = new Color(
				CreditsButtonGUITexture.color.r,
				CreditsButtonGUITexture.color.g,
				CreditsButtonGUITexture.color.b,
				0.5f);
		}
		
		// The last window in the chain; its else branch is the only place that enables input and
		// places the message bar.
		if(timer >= COPYRIGHT_NOTICE_FADE_UP_START_TIME && timer <= COPYRIGHT_NOTICE_FADE_UP_END_TIME)
		{
			// At 1.64 s the alpha is (0.05 / 0.1) / 2 = 0.25.
			CopyrightNoticeGUITexture.color = new Color(
				CopyrightNoticeGUITexture.color.r,
				CopyrightNoticeGUITexture.color.g,
				CopyrightNoticeGUITexture.color.b,
				(timer - COPYRIGHT_NOTICE_FADE_UP_START_TIME) / COPYRIGHT_NOTICE_FADE_UP_DURATION / 2.0f);
		}
		else if(timer > COPYRIGHT_NOTICE_FADE_UP_END_TIME)
		{
			//-- Update copyright notice GUITexture alpha
			CopyrightNoticeGUITexture.color = new Color(
				CopyrightNoticeGUITexture.color.r,
				CopyrightNoticeGUITexture.color.g,
				CopyrightNoticeGUITexture.color.b,
				0.5f);
			
			//-- Enable buttons
			ButtonsActive = true;
			
			//-- Show bottom message box
			if(CubistryGame.Instance.ShowWeldelinCompanyMsgs)
			{
				// GUITexture positions are in viewport units, so x 0.5 centres the bar, while
				// TurnOff parks it at x 100, far off-screen. This runs every frame after the intro
				// while ShowWeldelinCompanyMsgs is true. Nothing in Update moves it back when the
				// flag turns false; only TurnOff does.
				MessageBox_ScreenBottom_GUITexture.transform.position = new Vector3(0.5f, MessageBox_ScreenBottom_GUITexture.transform.position.y, MessageBox_ScreenBottom_GUITexture.transform.position.z);
			}
		}
	}
	
	/// <summary>
	/// Reset runs first so the intro restarts from timer 0 before Update resumes; calling this
	/// while already on restarts the animation and calls the music start again.
	/// </summary>
	public void TurnOn()
	{
		//-- Call local reset method
		Reset();
		
		//-- Enable script
		this.enabled = true;
	}
	
	/// <summary>
	/// Restarts the screen but keeps the elapsed time. On the next Update every window already
	/// passed is snapped to 0.5, so a screen resumed after the intro reappears complete within one
	/// frame with its buttons enabled.
	/// </summary>
	public void TurnOn_PreserveTimer()
	{
		// Read before TurnOn because the Reset inside it sets the timer to 0.
		float timerAtTime = timer;
		//-- Call local reset method
		TurnOn();
		// Written after TurnOn has zeroed all alphas; the restored time takes effect when Update
		// next runs.
		timer = timerAtTime;
	}
	
	/// <summary>
	/// Deactivates the fourteen intro textures, parks the message bar at x 100 and disables the
	/// component so Update stops advancing the timer. The timer value is kept, which is what
	/// TurnOn_PreserveTimer reads back.
	/// </summary>
	public void TurnOff()
	{
		//-- Make all sprites hidden as we don't need them now
		Letter1_C_GUITexture.gameObject.SetActive(false);
		// Deactivation mirrors the activation list in Reset, so a texture added to one list needs
		// adding to the other.
		Letter2_U_GUITexture.gameObject.SetActive(false);
		Letter3_B_GUITexture.gameObject.SetActive(false);
		Letter4_I_GUITexture.gameObject.SetActive(false);
		Letter5_S_GUITexture.gameObject.SetActive(false);
		Letter6_T_GUITexture.gameObject.SetActive(false);
		Letter7_R_GUITexture.gameObject.SetActive(false);
		Letter8_Y_GUITexture.gameObject.SetActive(false);
		TrademarkNoticeGUITexture.gameObject.SetActive(false);
		PlayButtonGUITexture.gameObject.SetActive(false);
		LeaderboardsButtonGUITexture.gameObject.SetActive(false);
		QuitButtonGUITexture.gameObject.SetActive(false);
		CreditsButtonGUITexture.gameObject.SetActive(false);
		CopyrightNoticeGUITexture.gameObject.SetActive(false);
		
		//-- Hide message box
		MessageBox_ScreenBottom_GUITexture.transform.position = new Vector3(100.0f, MessageBox_ScreenBottom_GUITexture.transform.position.y, MessageBox_ScreenBottom_GUITexture.transform.position.z);
		
		//-- Disable script
		this.enabled = false;
	}
}
