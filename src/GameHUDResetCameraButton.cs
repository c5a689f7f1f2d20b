/*
 * Snaps the camera root back to identity local rotation and plays the click sound.
 */
using UnityEngine;

public class GameHUDResetCameraButton : GameHUDButton
{
	protected override void DoButton()
	{
		CameraRoot.Instance.transform.localRotation = Quaternion.identity;
		SoundManager.Instance.PlayMouseUp();
	}
	
	
}
