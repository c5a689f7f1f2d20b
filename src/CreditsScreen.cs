/*
 * Shows a credits image and a return-to-main-menu button as a centred overlay, sized from fixed
 * pixel maxima scaled by the game's screen ratios. TurnOn lays out and shows both textures through
 * Reset, then enables the component, and TurnOff hides both and disables it again.
 */
using UnityEngine;

/// <summary>
/// Credits overlay. While it is shown, play is paused through the time scale; TurnOff sets it
/// back to 1.
/// </summary>
public class CreditsScreen : ButtonedScreen
{
	private const float THE_CREDITS_GUITEXTURE_MAX_WIDTH = 660;
	private const float THE_CREDITS_GUITEXTURE_MAX_HEIGHT = 600;
	private const float RETURN_TO_MAIN_MENU_BUTTON_GUITEXTURE_MAX_WIDTH = 468;
	private const float RETURN_TO_MAIN_MENU_BUTTON_GUITEXTURE_MAX_HEIGHT = 26;
	/// <summary>
	/// Assigned in Awake, so it is null until an Awake has run, and the last instance to wake
	/// overwrites it.
	/// </summary>
	public static CreditsScreen Instance;

	public GUITexture TheCreditsGUItexture;
	public GUITexture ReturnToMainMenuButtonGUITexture;

	protected override void Awake()
	{
		base.Awake();
		Instance = this;
	}

	void Start()
	{
			
	}

	public override void Reset()
	{
		base.Reset();

		TheCreditsGUItexture.gameObject.SetActive(true);
		ReturnToMainMenuButtonGUITexture.gameObject.SetActive(true);

		// Each inset is centred on the texture's position: at a ScreenRatioX of 0.5, the width of
		// 660 becomes 330 and x becomes -165.
		float inWidth = THE_CREDITS_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		float inHeight = THE_CREDITS_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		float inX = -inWidth / 2;
		float inY = -inHeight / 2;
		TheCreditsGUItexture.pixelInset = new Rect(inX, inY, inWidth, inHeight);
		inWidth = RETURN_TO_MAIN_MENU_BUTTON_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		inHeight = RETURN_TO_MAIN_MENU_BUTTON_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		inX = -inWidth / 2;
		inY = -inHeight / 2;
		ReturnToMainMenuButtonGUITexture.pixelInset = new Rect(inX, inY, inWidth, inHeight);
	}

	public void TurnOn()
	{
		// Reset runs first so that both textures are active and sized before the component is
		// enabled and play is frozen.
		Reset();
		enabled = true;
		Time.timeScale = 0;
	}

	public void TurnOff()
	{
		ButtonsActive = false;
		TheCreditsGUItexture.gameObject.SetActive(false);
		ReturnToMainMenuButtonGUITexture.gameObject.SetActive(false);
		enabled = false;
		Time.timeScale = 1;
	}
}
