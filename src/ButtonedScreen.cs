/*
 * Keeps a screen's buttons unresponsive for a moment after each Reset. Reset clears ButtonsActive,
 * and Update then adds up elapsed time until it passes 0.1 seconds and sets the flag again.
 * DeltaTime reads Time.realtimeSinceStartup, so the delay is unaffected by the time scale. Reset
 * refreshes lastTime first, so time the screen spent unused does not count toward the delay.
 */
using UnityEngine;

public class ButtonedScreen : ScreenBase
{
	private const float BUTTONS_ACTIVE_DELAY_TIME = 0.1f;
	
	public bool				ButtonsActive;
	protected float			currentTime;
	protected float			lastTime;
	protected float			timeDelta;
	private bool			doButtonsActiveTrueTimer;
	private float			buttonsActiveTrueTimer;
	
	////////////////////////////
	//// METHODS
	////////////////////////////
	
	protected virtual void Awake ()
	{
		lastTime = Time.realtimeSinceStartup;
	}
	
	
	// Resets the state of the screen
	public override void Reset ()
	{
		base.Reset ();
		
		ButtonsActive			= false;
		doButtonsActiveTrueTimer	= true;
		buttonsActiveTrueTimer		= 0.0f;
		
		lastTime = Time.realtimeSinceStartup;
		
		StartButtonsActiveTrueTimer ();
	}
	
	
	// Update is called once per frame
	protected virtual void Update ()
	{
		if ( doButtonsActiveTrueTimer )
		{
			// Each DeltaTime call moves lastTime forward, so a second call in the same frame would
			// return only the time since the first.
			buttonsActiveTrueTimer += DeltaTime ();
			
			if ( buttonsActiveTrueTimer > BUTTONS_ACTIVE_DELAY_TIME )
			{
				ButtonsActive = true;
				
				doButtonsActiveTrueTimer = false;
			}
		}
	}
	
	
	protected void StartButtonsActiveTrueTimer ()
	{
		doButtonsActiveTrueTimer = true;
	}
	
	
	protected float DeltaTime ()
	{
		currentTime		= Time.realtimeSinceStartup;
		timeDelta			= currentTime - lastTime;
		lastTime			= currentTime;
		
		return timeDelta;
	}
}
