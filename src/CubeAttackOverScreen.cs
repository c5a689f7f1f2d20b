/*
 * Shows an overlay made of a background, two title images and play-again and stop buttons. Reset
 * reactivates every texture, sets ButtonsActive and recomputes each centred inset from fixed
 * maxima times the game's screen ratios. TurnOn calls Reset and enables the component, and TurnOff
 * undoes each of those steps. Neither method changes the time scale, so play is not paused while
 * this overlay is up.
 */
using UnityEngine;

public class CubeAttackOverScreen : ButtonedScreen
{
	private const float CUBE_ATTACK_GUITEXTURE_MAX_WIDTH = 1088;
	private const float CUBE_ATTACK_GUITEXTURE_MAX_HEIGHT = 90;
	private const float OVER_GUITEXTURE_MAX_WIDTH = 608;
	private const float OVER_GUITEXTURE_MAX_HEIGHT = 90;
	private const float PLAY_AGAIN_BUTTON_GUITEXTURE_MAX_WIDTH = 344;
	private const float PLAY_AGAIN_BUTTON_GUITEXTURE_MAX_HEIGHT = 43;
	private const float STOP_BUTTON_GUITEXTURE_MAX_WIDTH = 158;
	private const float STOP_BUTTON_GUITEXTURE_MAX_HEIGHT = 49;

	/// <summary>
	/// Assigned in Awake, so it is null before any Awake has run, and the last instance to wake
	/// overwrites it.
	/// </summary>
	public static CubeAttackOverScreen Instance;

	/// <summary>
	/// Reset activates the background with the rest but never sets its pixelInset, so its size and
	/// position come from the scene.
	/// </summary>
	public GUITexture BgOverlayGUITexture;
	public GUITexture CubeAttackGUITexture;
	public GUITexture OverGUITexture;
	public GUITexture PlayAgainButtonGUITexture;
	public GUITexture StopButtonGUITexture;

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
		// The button flag is set again on every Reset, so each TurnOn leaves the buttons active,
		// and TurnOff clears the flag.
		ButtonsActive = true;
		BgOverlayGUITexture.gameObject.SetActive(true);
		CubeAttackGUITexture.gameObject.SetActive(true);
		OverGUITexture.gameObject.SetActive(true);
		PlayAgainButtonGUITexture.gameObject.SetActive(true);
		StopButtonGUITexture.gameObject.SetActive(true);

		// Each inset is the width times ScreenRatioX and the height times ScreenRatioY, shifted
		// back by half of each to centre it. At a ratio of 0.75, the 1088×90 title becomes
		// 816×67.5, with an inset origin of (-408, -33.75).
		float inWidth = CUBE_ATTACK_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		float inHeight = CUBE_ATTACK_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		float inX = -inWidth / 2;
		float inY = -inHeight / 2;
		CubeAttackGUITexture.pixelInset = new Rect(inX, inY, inWidth, inHeight);
		inWidth = OVER_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		inHeight = OVER_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		inX = -inWidth / 2;
		inY = -inHeight / 2;
		OverGUITexture.pixelInset = new Rect(inX, inY, inWidth, inHeight);
		inWidth = PLAY_AGAIN_BUTTON_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		inHeight = PLAY_AGAIN_BUTTON_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		inX = -inWidth / 2;
		inY = -inHeight / 2;
		PlayAgainButtonGUITexture.pixelInset = new Rect(inX, inY, inWidth, inHeight);
		inWidth = STOP_BUTTON_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		inHeight = STOP_BUTTON_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		inX = -inWidth / 2;
		inY = -inHeight / 2;
		StopButtonGUITexture.pixelInset = new Rect(inX, inY, inWidth, inHeight);
	}

	public void TurnOn()
	{
		Reset();
		enabled = true;
	}

	public void TurnOff()
	{
		ButtonsActive = false;
		BgOverlayGUITexture.gameObject.SetActive(false);
		CubeAttackGUITexture.gameObject.SetActive(false);
		OverGUITexture.gameObject.SetActive(false);
		PlayAgainButtonGUITexture.gameObject.SetActive(false);
		StopButtonGUITexture.gameObject.SetActive(false);
		enabled = false;
	}
}
