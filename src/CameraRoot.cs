using UnityEngine;

public class CameraRoot : MonoBehaviour
{
	public static CameraRoot Instance;
	// Use this for initialization
	void Awake ()
	{
		Instance = this;
		Reset ();
	}

	public void Reset()
	{
		// All-zero quaternion, not Quaternion.identity; Unity may treat it unlike a true reset.
		transform.rotation = new Quaternion(0,0,0,0);
	}
}
