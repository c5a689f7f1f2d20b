/*
 * Shows the new-record overlay in one of four layouts. Reset activates all ten textures and sizes
 * each one centred, from fixed maxima scaled by the game's screen ratios. Each TurnOn variant then
 * calls Reset, hides the textures its layout does not use, switches on one of two game HUD layouts
 * and enables the component. TurnOff hides every texture, clears the button flag and turns off the
 * puzzle and cube attack HUD unless the game's ShowTimers is set. To change a layout, edit which
 * textures its variant deactivates after Reset.
 */
using UnityEngine;

public class NewRecordScreen : ButtonedScreen
{
	private const float YOUVE_SET_A_NEW_GUITEXTURE_MAX_WIDTH = 731;
	private const float YOUVE_SET_A_NEW_GUITEXTURE_MAX_HEIGHT = 60;
	private const float RECORD_TIME_GUITEXTURE_MAX_WIDTH = 1024;
	private const float RECORD_TIME_GUITEXTURE_MAX_HEIGHT = 88;
	private const float RECORD_SCORE_GUITEXTURE_MAX_WIDTH = 1024;
	private const float RECORD_SCORE_GUITEXTURE_MAX_HEIGHT = 88;
	private const float RECORD_GUITEXTURE_MAX_WIDTH = 580;
	private const float RECORD_GUITEXTURE_MAX_HEIGHT = 88;
	private const float TWEET_RECORD_TIME_GUITEXTURE_MAX_WIDTH = 647;
	private const float TWEET_RECORD_TIME_GUITEXTURE_MAX_HEIGHT = 37;
	private const float TWEET_RECORD_SCORE_GUITEXTURE_MAX_WIDTH = 647;
	private const float TWEET_RECORD_SCORE_GUITEXTURE_MAX_HEIGHT = 37;
	private const float PLAY_AGAIN_GUITEXTURE_MAX_WIDTH = 295;
	private const float PLAY_AGAIN_GUITEXTURE_MAX_HEIGHT = 37;
	private const float STOP_GUITEXTURE_MAX_WIDTH = 136;
	private const float STOP_GUITEXTURE_MAX_HEIGHT = 42;
	private const float NEXT_GUITEXTURE_MAX_WIDTH = 136;
	private const float NEXT_GUITEXTURE_MAX_HEIGHT = 42;

	/// <summary>
	/// Assigned in Awake, so it is null before any Awake has run, and the last instance to wake
	/// overwrites it.
	/// </summary>
	public static NewRecordScreen Instance;

	/// <summary>
	/// Reset activates the background but never sets its pixelInset, so its size and position come
	/// from the scene.
	/// </summary>
	public GUITexture BgOverlayGUITexture;
	public GUITexture YouveSetANewGUITexture;
	public GUITexture RecordTimeGUITexture;
	/// <summary>
	/// The score and time images share the same 1024×88 maxima, so at any screen ratio they take
	/// the same centred rectangle.
	/// </summary>
	public GUITexture RecordScoreGUITexture;
	public GUITexture RecordGUITexture;
	public GUITexture TweetRecordTimeButtonGUITexture;
	public GUITexture TweetRecordScoreButtonGUITexture;
	public GUITexture PlayAgainButtonGUITexture;
	public GUITexture StopButtonGUITexture;
	/// <summary>
	/// There are ten textures in all, and both Reset and TurnOff touch every one, so a new texture
	/// must be added to both.
	/// </summary>
	public GUITexture NextButtonGUITexture;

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
		// Everything is activated first, so each TurnOn variant only has to switch off what its
		// layout leaves out.
		BgOverlayGUITexture.gameObject.SetActive(true);
		YouveSetANewGUITexture.gameObject.SetActive(true);
		RecordTimeGUITexture.gameObject.SetActive(true);
		RecordScoreGUITexture.gameObject.SetActive(true);
		RecordGUITexture.gameObject.SetActive(true);
		TweetRecordTimeButtonGUITexture.gameObject.SetActive(true);
		TweetRecordScoreButtonGUITexture.gameObject.SetActive(true);
		PlayAgainButtonGUITexture.gameObject.SetActive(true);
		StopButtonGUITexture.gameObject.SetActive(true);
		NextButtonGUITexture.gameObject.SetActive(true);

		// At screen ratios of 0.5, this 731×60 banner becomes 365.5×30, with an inset origin of
		// (-182.75, -15).
		float inWidth = YOUVE_SET_A_NEW_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		float inHeight = YOUVE_SET_A_NEW_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		float inX = -inWidth / 2;
		float inY = -inHeight / 2;
		YouveSetANewGUITexture.pixelInset = new Rect(inX, inY, inWidth, inHeight);
		inWidth = RECORD_TIME_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		inHeight = RECORD_TIME_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		inX = -inWidth / 2;
		inY = -inHeight / 2;
		RecordTimeGUITexture.pixelInset = new Rect(inX, inY, inWidth, inHeight);
		inWidth = RECORD_SCORE_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		inHeight = RECORD_SCORE_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		inX = -inWidth / 2;
		inY = -inHeight / 2;
		RecordScoreGUITexture.pixelInset = new Rect(inX, inY, inWidth, inHeight);
		inWidth = RECORD_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		inHeight = RECORD_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		inX = -inWidth / 2;
		inY = -inHeight / 2;
		RecordGUITexture.pixelInset = new Rect(inX, inY, inWidth, inHeight);
		inWidth = TWEET_RECORD_TIME_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		inHeight = TWEET_RECORD_TIME_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		inX = -inWidth / 2;
		inY = -inHeight / 2;
		TweetRecordTimeButtonGUITexture.pixelInset = new Rect(inX, inY, inWidth, inHeight);
		inWidth = TWEET_RECORD_SCORE_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		inHeight = TWEET_RECORD_SCORE_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		inX = -inWidth / 2;
		inY = -inHeight / 2;
		TweetRecordScoreButtonGUITexture.pixelInset = new Rect(inX, inY, inWidth, inHeight);
		inWidth = PLAY_AGAIN_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		inHeight = PLAY_AGAIN_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		inX = -inWidth / 2;
		inY = -inHeight / 2;
		PlayAgainButtonGUITexture.pixelInset = new Rect(inX, inY, inWidth, inHeight);
		inWidth = STOP_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		inHeight = STOP_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		inX = -inWidth / 2;
		inY = -inHeight / 2;
		StopButtonGUITexture.pixelInset = new Rect(inX, inY, inWidth, inHeight);
		inWidth = NEXT_GUITEXTURE_MAX_WIDTH * CubistryGame.Instance.ScreenRatioX;
		inHeight = NEXT_GUITEXTURE_MAX_HEIGHT * CubistryGame.Instance.ScreenRatioY;
		inX = -inWidth / 2;
		inY = -inHeight / 2;
		NextButtonGUITexture.pixelInset = new Rect(inX, inY, inWidth, inHeight);
	}

	/// <summary>
	/// This layout keeps the banner, the time image, the time tweet button and Next. It hides the
	/// score image, the plain record image, the score tweet button, Play Again and Stop.
	/// </summary>
	public void TurnOn_RecordTime_RecordScore()
	{
		Reset();
		RecordScoreGUITexture.gameObject.SetActive(false);
		RecordGUITexture.gameObject.SetActive(false);
		TweetRecordScoreButtonGUITexture.gameObject.SetActive(false);
		PlayAgainButtonGUITexture.gameObject.SetActive(false);
		StopButtonGUITexture.gameObject.SetActive(false);
		// The puzzle and cube attack HUD is switched on together with the overlay, and TurnOff may
		// switch it off again depending on ShowTimers.
		CubistryGame.Instance.TurnOnGameHUD_PuzzleAndCubeAttackModes();
		enabled = true;
	}

	/// <summary>
	/// Shows the same time texts as the variant above, but offers Play Again and Stop in place of
	/// Next.
	/// </summary>
	public void TurnOn_RecordTime_NoRecordScore()
	{
		Reset();
		RecordScoreGUITexture.gameObject.SetActive(false);
		RecordGUITexture.gameObject.SetActive(false);
		TweetRecordScoreButtonGUITexture.gameObject.SetActive(false);
		NextButtonGUITexture.gameObject.SetActive(false);
		CubistryGame.Instance.TurnOnGameHUD_PuzzleAndCubeAttackModes();
		enabled = true;
	}

	/// <summary>
	/// Shows the score image, the score tweet button, Play Again and Stop. The time image, the
	/// plain record image, the time tweet button and Next are hidden.
	/// </summary>
	public void TurnOn_RecordScore()
	{
		Reset();
		RecordTimeGUITexture.gameObject.SetActive(false);
		RecordGUITexture.gameObject.SetActive(false);
		TweetRecordTimeButtonGUITexture.gameObject.SetActive(false);
		NextButtonGUITexture.gameObject.SetActive(false);
		CubistryGame.Instance.TurnOnGameHUD_PuzzleAndCubeAttackModes();
		enabled = true;
	}

	/// <summary>
	/// Shows the plain record image with the score tweet button, Play Again and Stop. It switches
	/// on the one-minute HUD rather than the puzzle and cube attack HUD.
	/// </summary>
	public void TurnOn_RecordOneMinuteModeClearedCubes()
	{
		Reset();
		RecordTimeGUITexture.gameObject.SetActive(false);
		RecordScoreGUITexture.gameObject.SetActive(false);
		TweetRecordTimeButtonGUITexture.gameObject.SetActive(false);
		NextButtonGUITexture.gameObject.SetActive(false);
		CubistryGame.Instance.TurnOnGameHUD_OneMinuteMode();
		enabled = true;
	}

	public void TurnOff()
	{
		// Every texture is deactivated whichever layout was shown, so TurnOff can follow any of
		// the four TurnOn variants.
		ButtonsActive = false;
		BgOverlayGUITexture.gameObject.SetActive(false);
		YouveSetANewGUITexture.gameObject.SetActive(false);
		RecordTimeGUITexture.gameObject.SetActive(false);
		RecordScoreGUITexture.gameObject.SetActive(false);
		RecordGUITexture.gameObject.SetActive(false);
		TweetRecordTimeButtonGUITexture.gameObject.SetActive(false);
		TweetRecordScoreButtonGUITexture.gameObject.SetActive(false);
		PlayAgainButtonGUITexture.gameObject.SetActive(false);
		StopButtonGUITexture.gameObject.SetActive(false);
		NextButtonGUITexture.gameObject.SetActive(false);
		// The HUD stays up while ShowTimers is set. Otherwise this call targets the puzzle and
		// cube attack HUD, even after the one-minute layout was shown.
		if (!CubistryGame.Instance.ShowTimers)
		{
			CubistryGame.Instance.TurnOffGameHUD_PuzzleAndCubeAttackModes();
		}
		enabled = false;
	}
}
