/*
 * Adds a timer and a fade-out start time, both zeroed on Reset after the base resets alpha and
 * restarts the button delay.
 */
using UnityEngine;

public class FadeOnOffScreen : ButtonedScreen
{
	protected float				timer;
	protected float				screenFadeOutStartTime;
	
	protected float				screenFadeOutEndTime;
	
	////////////////////////////
	//// METHODS
	////////////////////////////
	
	// Resets the state of the screen
	override public void Reset ()
	{
		base.Reset ();
		
		timer							= 0.0f;
		screenFadeOutStartTime			= 0.0f;
	}
}
