/*
 * Screen base whose only state is a timer, which Reset sets to zero.
 */
using UnityEngine;

public class LogoScreen : ScreenBase
{
	protected float timer;

	
	public override void Reset()
	{
		timer = 0.0f;
	}
	
	
}
