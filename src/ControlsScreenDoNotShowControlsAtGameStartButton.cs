/*
 * Toggles the game's ShowTutorial setting and keeps the controls screen's two labels in step with
 * it. The label is set on Start and again after each toggle.
 */
using UnityEngine;

public class ControlsScreenDoNotShowControlsAtGameStartButton: ButtonBase
{
	////////////////////////////
	//// METHODS
	////////////////////////////
	
	void Start ()
	{
		SwitchButtonText ();
	}
	
	
	private void SwitchButtonText ()
	{
		// While the tutorial is shown, only the label offering to stop showing it is visible;
		// otherwise only the opposite label is visible.
		if ( CubistryGame.Instance.ShowTutorial )
		{
			ControlsScreen.Instance.ShowControlsAtGameStartButtonGUITexture.	gameObject.SetActive ( false );
			ControlsScreen.Instance.DoNotShowControlsAtGameStartButtonGUITexture.	gameObject.SetActive ( true );
		}
		else
		{
			ControlsScreen.Instance.ShowControlsAtGameStartButtonGUITexture.	gameObject.SetActive ( true );
			ControlsScreen.Instance.DoNotShowControlsAtGameStartButtonGUITexture.	gameObject.SetActive ( false );
		}
	}
	
	
	override protected void DoButton ()
	{
		if ( ControlsScreen.Instance.ButtonsActive )
		{
			Reset ();
			
			SoundManager.Instance.PlayMouseUp ();
			
			// The toggle must happen before SwitchButtonText so that the labels reflect the new
			// setting.
			CubistryGame.Instance.ToggleShowTutorial ();
			
			SwitchButtonText ();
			
			ControlsScreen.Instance.Reset ();
		}
	}
}
