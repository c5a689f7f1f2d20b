/*
 * Farewell screen that TurnOn resets and enables. It shows a centered texture scaled by the game's
 * screen ratios and quits the application after half a second, or at the next key press.
 */
using UnityEngine;

public class ByeByeScreen : ScreenBase
{
	private const float			BYE_BYE_SCREEN_DURATION					= 0.5f;
	private const float			BYE_BYE_GUITEXTURE_MAX_WIDTH			= 882.0f;
	private const float			BYE_BYE_GUITEXTURE_MAX_HEIGHT			= 84.0f;
	
	public static ByeByeScreen	Instance;
	
	public GUITexture			ByeByeGUITexture;

	private float				timer;
	
	////////////////////////////
	//// METHODS
	////////////////////////////
	
	void Awake ()
	{
		Instance = this;
	}
	
	
	// Use this for initialization
	void Start ()
	{
	}
	

	// Resets the screen
	public override void Reset ()
	{
		base.Reset ();
		
		ByeByeGUITexture.gameObject.SetActive	( true );
		
		// For example, a ScreenRatioX of 0.5 makes the 882-wide texture 441 wide. Its inset then
		// starts at -220.5, centering it on the texture's position.
		float newWidth	= BYE_BYE_GUITEXTURE_MAX_WIDTH		* CubistryGame.Instance.ScreenRatioX;
		float newHeight	= BYE_BYE_GUITEXTURE_MAX_HEIGHT		* CubistryGame.Instance.ScreenRatioY;
		
		float x			= -( newWidth / 2.0f );
		float y			= -( newHeight / 2.0f );
		
		ByeByeGUITexture.pixelInset = new Rect ( x, y, newWidth, newHeight );
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		timer += Time.deltaTime;
		
		if ( Input.anyKeyDown )
		{
			// A key press jumps the timer straight to the duration, so the quit check below fires
			// in this same frame.
			timer = BYE_BYE_SCREEN_DURATION;
		}
		
		if ( timer >= BYE_BYE_SCREEN_DURATION )
		{
			Application.Quit ();
		}
	}
	
	
	public void TurnOn ()
	{
		Reset ();
		
		enabled = true;
	}
}
