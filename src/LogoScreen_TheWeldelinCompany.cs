/*
 * Plays an intro logo. Awake sizes four GUITextures to the screen. Update advances the inherited
 * timer and fades each texture in turn up to half alpha, then holds them. It then fades all four
 * out together, hides them, turns on the SplashScreen component on the same object and disables
 * itself. A key or mouse press before the fade-out jumps straight to it.
 */
using UnityEngine;

public class LogoScreen_TheWeldelinCompany : LogoScreen
{
	/// <summary>
	/// Base sizes in pixels, which Awake scales per axis by the game's screen ratios.
	/// </summary>
	const float THE_GUITEXTURE_MAX_WIDTH = 167f;
	const float THE_GUITEXTURE_MAX_HEIGHT = 70f;
	
	const float WELDELIN_GUITEXTURE_MAX_WIDTH = 1000f;
	const float WELDELIN_GUITEXTURE_MAX_HEIGHT = 174f;

	const float COMPANY_GUITEXTURE_MAX_WIDTH = 417f;
	const float COMPANY_GUITEXTURE_MAX_HEIGHT = 70f;

	const float TM_GUITEXTURE_MAX_WIDTH = 83f;
	const float TM_GUITEXTURE_MAX_HEIGHT = 42f;

	const float GUITEXTURES_FADE_UP_DURATION = 0.3f;
	const float GUITEXTURES_PAUSE_BEFORE_NEXT_GUITEXTURE = 0.15f;

	/// <summary>
	/// The timeline in seconds is: The 0 to 0.3, Weldelin 0.45 to 0.75, Company 0.9 to 1.2, and TM
	/// 1.35 to 1.65. Each fade-up lasts 0.3 seconds, with a 0.15 second gap before the next.
	/// </summary>
	const float THE_GUITEXTURE_FADE_UP_END_TIME = GUITEXTURES_FADE_UP_DURATION - 0.0f;
	
	const float WELDELIN_GUITEXTURE_FADE_UP_START_TIME = THE_GUITEXTURE_FADE_UP_END_TIME + GUITEXTURES_PAUSE_BEFORE_NEXT_GUITEXTURE;
	const float WELDELIN_GUITEXTURE_FADE_UP_END_TIME = WELDELIN_GUITEXTURE_FADE_UP_START_TIME + GUITEXTURES_FADE_UP_DURATION;
	
	const float COMPANY_GUITEXTURE_FADE_UP_START_TIME = WELDELIN_GUITEXTURE_FADE_UP_END_TIME + GUITEXTURES_PAUSE_BEFORE_NEXT_GUITEXTURE;
	const float COMPANY_GUITEXTURE_FADE_UP_END_TIME = COMPANY_GUITEXTURE_FADE_UP_START_TIME + GUITEXTURES_FADE_UP_DURATION;
	
	const float TM_GUITEXTURE_FADE_UP_START_TIME = COMPANY_GUITEXTURE_FADE_UP_END_TIME + GUITEXTURES_PAUSE_BEFORE_NEXT_GUITEXTURE;
	const float TM_GUITEXTURE_FADE_UP_END_TIME = TM_GUITEXTURE_FADE_UP_START_TIME + GUITEXTURES_FADE_UP_DURATION;
	
	const float TIME_BEFORE_LOGO_FADE_OUT_STARTS = 1.0f;	
	const float LOGO_FADE_OUT_DURATION = GUITEXTURES_FADE_UP_DURATION;
	/// <summary>
	/// The fade-out is counted from the end of the Company fade, not TM: 1.2 + 1.0 gives a fade-out
	/// running from 2.2 to 2.5 seconds.
	/// </summary>
	const float LOGO_FADE_OUT_START_TIME = COMPANY_GUITEXTURE_FADE_UP_END_TIME + TIME_BEFORE_LOGO_FADE_OUT_STARTS;
	const float LOGO_FADE_OUT_END_TIME = LOGO_FADE_OUT_START_TIME + LOGO_FADE_OUT_DURATION;
	
	public GUITexture TheGUITexture;
	public GUITexture WeldelinGUITexture;
	public GUITexture CompanyGUITexture;
	public GUITexture TMGUITexture;

	
	void Awake()
	{
		float maxWidth = THE_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		float maxHeight = THE_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		// Offsetting by half the size centres each inset on the texture's position. With a ratio
		// of 0.5, The is 83.5 wide and starts at x = -41.75.
		float x = -maxWidth / 2.0f;
		float y = -maxHeight / 2.0f;
		TheGUITexture.pixelInset = new Rect(x, y, maxWidth, maxHeight);

		maxWidth = WELDELIN_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		maxHeight = WELDELIN_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		x = -maxWidth / 2.0f;
		y = -maxHeight / 2.0f;
		WeldelinGUITexture.pixelInset = new Rect(x, y, maxWidth, maxHeight);

		maxWidth = COMPANY_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		maxHeight = COMPANY_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		x = -maxWidth / 2.0f;
		y = -maxHeight / 2.0f;
		CompanyGUITexture.pixelInset = new Rect(x, y, maxWidth, maxHeight);

		maxWidth = TM_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		maxHeight = TM_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		x = -maxWidth / 2.0f;
		y = -maxHeight / 2.0f;
		TMGUITexture.pixelInset = new Rect(x, y, maxWidth, maxHeight);
	}


	void Update()
	{
		timer += Time.deltaTime;
		
		// A press moves the timer to the fade-out start. The timer check keeps presses made during
		// the fade-out from restarting it.
		if (Input.anyKeyDown == true && timer < LOGO_FADE_OUT_START_TIME)
		{
			timer = LOGO_FADE_OUT_START_TIME;
		}
		
		// Alpha rises linearly to 0.5, not 1. At a timer of 0.15 this gives (0.15 / 0.3) / 2 =
		// 0.25.
		if (timer <= GUITEXTURES_FADE_UP_DURATION)
		{
			float newAlpha = (timer / GUITEXTURES_FADE_UP_DURATION) / 2.0f;
			TheGUITexture.color = new Color(TheGUITexture.color.r, TheGUITexture.color.g, TheGUITexture.color.b, newAlpha);
		}
		else
		{
			TheGUITexture.color = new Color(TheGUITexture.color.r, TheGUITexture.color.g, TheGUITexture.color.b, 0.5f);
		}		
		
		// Before its start time this texture's colour is left untouched, so it keeps whatever
		// alpha it already had. After its end time it holds at 0.5. Company and TM follow the same
		// pattern.
		if (timer >= WELDELIN_GUITEXTURE_FADE_UP_START_TIME && timer <= WELDELIN_GUITEXTURE_FADE_UP_END_TIME)
		{
			float newAlpha = ((timer - WELDELIN_GUITEXTURE_FADE_UP_START_TIME) / GUITEXTURES_FADE_UP_DURATION) / 2.0f;
			WeldelinGUITexture.color = new Color(WeldelinGUITexture.color.r, WeldelinGUITexture.color.g, WeldelinGUITexture.color.b, newAlpha);
		}
		else if (timer > WELDELIN_GUITEXTURE_FADE_UP_END_TIME)
		{
			WeldelinGUITexture.color = new Color(WeldelinGUITexture.color.r, WeldelinGUITexture.color.g, WeldelinGUITexture.color.b, 0.5f);
		}		

		if (timer >= COMPANY_GUITEXTURE_FADE_UP_START_TIME && timer <= COMPANY_GUITEXTURE_FADE_UP_END_TIME)
		{
			float newAlpha = ((timer - COMPANY_GUITEXTURE_FADE_UP_START_TIME) / GUITEXTURES_FADE_UP_DURATION) / 2.0f;
			CompanyGUITexture.color = new Color(CompanyGUITexture.color.r, CompanyGUITexture.color.g, CompanyGUITexture.color.b, newAlpha);
		}
		else if (timer > COMPANY_GUITEXTURE_FADE_UP_END_TIME)
		{
			CompanyGUITexture.color = new Color(CompanyGUITexture.color.r, CompanyGUITexture.color.g, CompanyGUITexture.color.b, 0.5f);
		}		

		if (timer >= TM_GUITEXTURE_FADE_UP_START_TIME && timer <= TM_GUITEXTURE_FADE_UP_END_TIME)
		{
			float newAlpha = ((timer - TM_GUITEXTURE_FADE_UP_START_TIME) / GUITEXTURES_FADE_UP_DURATION) / 2.0f;
			TMGUITexture.color = new Color(TMGUITexture.color.r, TMGUITexture.color.g, TMGUITexture.color.b, newAlpha);
		}
		else if (timer > TM_GUITEXTURE_FADE_UP_END_TIME)
		{
			TMGUITexture.color = new Color(TMGUITexture.color.r, TMGUITexture.color.g, TMGUITexture.color.b, 0.5f);
		}		

		// This runs after the blocks above, so each frame it overwrites their held 0.5. At 2.35
		// seconds the alpha is ((2.5 - 2.35) / 0.3) / 2 = 0.25.
		if (timer >= LOGO_FADE_OUT_START_TIME)
		{
			float newAlpha = ((LOGO_FADE_OUT_END_TIME - timer) / LOGO_FADE_OUT_DURATION) / 2.0f;
			TheGUITexture.color = new Color(TheGUITexture.color.r, TheGUITexture.color.g, TheGUITexture.color.b, newAlpha);
			WeldelinGUITexture.color = new Color(WeldelinGUITexture.color.r, WeldelinGUITexture.color.g, WeldelinGUITexture.color.b, newAlpha);
			CompanyGUITexture.color = new Color(CompanyGUITexture.color.r, CompanyGUITexture.color.g, CompanyGUITexture.color.b, newAlpha);
			TMGUITexture.color = new Color(TMGUITexture.color.r, TMGUITexture.color.g, TMGUITexture.color.b, newAlpha);
		}
		
		// A frame that carries the timer past 2.5 assigns a negative alpha above, but this block
		// deactivates the textures in that same frame.
		if (timer >= LOGO_FADE_OUT_END_TIME)
		{
			TheGUITexture.gameObject.SetActive(false);
			WeldelinGUITexture.gameObject.SetActive(false);
			CompanyGUITexture.gameObject.SetActive(false);
			TMGUITexture.gameObject.SetActive(false);
				
			// The lookup by name needs a SplashScreen component on this GameObject; without one
			// the cast yields null and TurnOn throws. Disabling this component stops Update, so
			// the handoff happens only once.
			SplashScreen splashScreen = this.GetComponent("SplashScreen") as SplashScreen;
			splashScreen.TurnOn();
			this.enabled = false;
		}
	}
	
	
	
	
}
