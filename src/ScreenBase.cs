using UnityEngine;

/// <summary>
/// Base for screens; Reset sets the fade alpha to zero.
/// </summary>
public class ScreenBase : MonoBehaviour
{
	protected float				newAlpha;
	
	////////////////////////////
	//// METHODS
	////////////////////////////
	
	// Resets the state of the screen
	virtual public void Reset ()
	{
		newAlpha		= 0.0f;
	}
}
