/*
 * Publishes the most recently awakened instance statically and resets its world rotation to
 * identity on wake or on request.
 */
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
		transform.rotation = Quaternion.identity;
	}
}
