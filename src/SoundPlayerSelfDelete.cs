/*
 * Destroys a spawned sound object once its AudioSource has stopped. If a follow-up sound player is
 * set, it is spawned first, which lets sounds chain one after another.
 */
using UnityEngine;

public class SoundPlayerSelfDelete : MonoBehaviour
{
	private const float TIME_TO_START_CHECKING = 1.0f;
	
	public Transform		FollowUpSoundPlayer;
	
	private float			timer;
	
	////////////////////////////
	//// METHODS
	////////////////////////////
	
	// Update is called once per frame
	void Update ()
	{
		timer += Time.deltaTime;
		
		// isPlaying is ignored for the first second, so the object is not destroyed in a frame
		// before its clip has started.
		if ( !audio.isPlaying && timer > TIME_TO_START_CHECKING )
		{
			if ( FollowUpSoundPlayer != null )
			{
				Instantiate ( FollowUpSoundPlayer );
			}
			
			Destroy ( gameObject );
		}
	}
}
