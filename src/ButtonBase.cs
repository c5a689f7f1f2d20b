/*
 * Tints a GUITexture with TouchColor while the first touch is over it and calls the overridable
 * DoButton when that touch ends over it or when a mouse button is released on it. Reset restores
 * the texture's starting color, which Awake captures.
 */
using UnityEngine;

public class ButtonBase : MonoBehaviour
{
	public Color			NormalColor;
	public Color			TouchColor;
	protected GUITexture	guiTextureComponent;
	
	////////////////////////////
	//// METHODS
	////////////////////////////
	
	void Awake ()
	{
		guiTextureComponent	= GetComponent ( "GUITexture" ) as GUITexture;
		// Any NormalColor set in the inspector is replaced by the texture's own starting color, so
		// Reset always returns to that color.
		NormalColor			= guiTextureComponent.color;
		
		Reset ();
	}
	
	
	public void Reset ()
	{
		guiTextureComponent.color = NormalColor;
	}
	
	
	// Update is called once per frame
	protected virtual void Update ()
	{
		if ( Input.touchCount > 0 )
		{
			Touch touchPoint = Input.GetTouch ( 0 );
			
			if ( guiTexture.HitTest ( touchPoint.position ) )
			{
				if ( touchPoint.phase == TouchPhase.Ended || touchPoint.phase == TouchPhase.Canceled )
				{
					Reset ();
				}
				else
				{
					guiTexture.color = TouchColor;
				}
				
				if ( touchPoint.phase == TouchPhase.Ended )
				{
					OnButtonTouchUp ();
				}
			}
		}
		else
		{
			// With no touches at all the tint is cleared, so a finger that slides off and lifts
			// elsewhere does not leave the button tinted.
			Reset ();
		}
	}
	
	
	private void OnButtonTouchUp ()
	{
		DoButton ();
	}
	
	private void OnMouseUp ()
	{
		DoButton ();
	}
	
	protected virtual void DoButton ()
	{
	}
}
