using UnityEngine;

/// <summary>
/// Snaps the camera root's rotation back when pressed.
/// </summary>
public class GameHUDResetCameraButton : GameHUDButton
{
	protected override void DoButton()
	{
		CameraRoot.Instance.transform.localRotation = new Quaternion(0, 0, 0, 0);
		SoundManager.Instance.PlayMouseUp();
	}
	
	
}
