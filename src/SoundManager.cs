/*
 * Central audio player, reached through the static Instance set in Awake. Background music plays
 * on this object's AudioSource, while each sound effect is played by instantiating a prefab
 * Transform. Two on/off flags gate every play call; Reset loads them from PlayerPrefs and the
 * toggle methods save them. Random pop and fireworks sounds record the spawned object, which then
 * silences cube mouse-over sounds. During set-up states, a counter thins out repeated set-up
 * boings.
 */
using UnityEngine;
using System;

public class SoundManager : MonoBehaviour
{
	/// <summary>
	/// A set-up boing plays only when the counter exceeds 22. After each boing the counter drops to
	/// 0, so the next 22 calls are skipped and the 23rd plays.
	/// </summary>
	private const int BOINGS_TO_SKIP_BEFORE_PLAYING_A_BOING = 22;
	
	public static  SoundManager	Instance;
	
	public bool				PlayBgMusic;
	public bool				PlaySoundFX;
	
	public AudioClip		SplashScreenBgMusic;
	public AudioClip		GameBgMusic;
	
	public Transform		SoundPlayerCubeMouseOver;
	public Transform		SoundPlayerCubeSelected;
	public Transform		SoundPlayerCubeDeactivated;
	public Transform		SoundPlayerPop01;
	public Transform		SoundPlayerPop02;
	public Transform		SoundPlayerPop03;
	public Transform		SoundPlayerPop04;
	public Transform		SoundPlayerPop05;
	public Transform		SoundPlayerPop06;
	public Transform		SoundPlayerPop07;
	public Transform		SoundPlayerPop08;
	public Transform		SoundPlayerPop09;
	public Transform		SoundPlayerFireworksBang01;
	public Transform		SoundPlayerFireworksBang02;
	public Transform		SoundPlayerFireworksBang03;
	public Transform		SoundPlayerBoing01;
	public Transform		SoundPlayerMouseEnter;
	public Transform		SoundPlayerMouseUp;
	
	private int				gameSetupBoingCounter;
	/// <summary>
	/// Holds the last pop or fireworks object spawned; while it still exists, cube mouse-over
	/// sounds are suppressed.
	/// </summary>
	private Transform		activePopSoundPlayer;
	private int				popToPlay;
	
	//// METHODS ////
	
	void Awake ()
	{
		Instance = this;
	}
	
	
	// Use this for initialization
	void Start ()
	{
		Reset ();
	}
	
	
	public void Reset ()
	{
		activePopSoundPlayer = null;
		// Starting above the threshold makes the first set-up boing after Reset play at once,
		// since 24 > 22.
		gameSetupBoingCounter = 23;
		
		// A missing key reads as 0, so both flags are off until the player turns them on.
		if ( PlayerPrefs.GetInt ( "PlayBgMusic" ) == 1 )
		{
			PlayBgMusic = true;
		}
		else
		{
			PlayBgMusic = false;
		}
		
		if ( PlayerPrefs.GetInt ( "PlaySoundFX" ) == 1 )
		{
			PlaySoundFX = true;
		}
		else
		{
			PlaySoundFX = false;
		}
	}
	
	
	public void PlaySplashScreenBgMusic ()
	{
		if ( PlayBgMusic )
		{
			// Both tracks share the one AudioSource, so starting either track replaces whatever
			// was playing.
			audio.clip = SplashScreenBgMusic;
			audio.Play ();
		}
	}
	
	
	public void PlayGameBgMusic ()
	{
		if ( PlayBgMusic )
		{
			audio.clip = GameBgMusic;
			audio.Play ();
		}
	}
	
	
	public void PlayCubeMouseOver ()
	{
		// Unity treats a destroyed object as equal to null, so mouse-over sounds resume once the
		// last pop or bang object is gone.
		if ( PlaySoundFX && activePopSoundPlayer == null )
		{
			Instantiate ( SoundPlayerCubeMouseOver );
		}
	}
	
	
	public void PlayCubeSelected ()
	{
		if ( PlaySoundFX )
		{
			Instantiate ( SoundPlayerCubeSelected );
		}
	}
	
	
	public void PlayCubesDeactivated ()
	{
		if ( PlaySoundFX )
		{
			Instantiate ( SoundPlayerCubeDeactivated );
		}
	}
	
	
	public void PlayRandomPop ()
	{
		if ( PlaySoundFX )
		{
			// Truncating the product maps the random value to a case index. For example, 0.42 × 9
			// = 3.78 becomes 3, which spawns Pop04.
			popToPlay = (int)(UnityEngine.Random.value * 9);

			switch ( popToPlay )
			{
				case 0:
				{
					activePopSoundPlayer = Instantiate ( SoundPlayerPop01 ) as Transform;
					break;
				}
				case 1:
				{
					activePopSoundPlayer = Instantiate ( SoundPlayerPop02 ) as Transform;
					break;
				}
				case 2:
				{
					activePopSoundPlayer = Instantiate ( SoundPlayerPop03 ) as Transform;
					break;
				}
				case 3:
				{
					activePopSoundPlayer = Instantiate ( SoundPlayerPop04 ) as Transform;
					break;
				}
				case 4:
				{
					activePopSoundPlayer = Instantiate ( SoundPlayerPop05 ) as Transform;
					break;
				}
				case 5:
				{
					activePopSoundPlayer = Instantiate ( SoundPlayerPop06 ) as Transform;
					break;
				}
				case 6:
				{
					activePopSoundPlayer = Instantiate ( SoundPlayerPop07 ) as Transform;
					break;
				}
				case 7:
				{
					activePopSoundPlayer = Instantiate ( SoundPlayerPop08 ) as Transform;
					break;
				}
				case 8:
				{
					activePopSoundPlayer = Instantiate ( SoundPlayerPop09 ) as Transform;
					break;
				}
			}
		}
	}
	
	
	public void PlayRandomFireworksBang ()
	{
		if ( PlaySoundFX )
		{
			// The same scheme picks among three bangs and reuses popToPlay. For example, 0.7 × 3 =
			// 2.1 becomes 2, which spawns Bang03.
			popToPlay = (int)(UnityEngine.Random.value * 3);
			
			switch ( popToPlay )
			{
				case 0:
				{
					activePopSoundPlayer = Instantiate ( SoundPlayerFireworksBang01 ) as Transform;
					break;
				}
				case 1:
				{
					activePopSoundPlayer = Instantiate ( SoundPlayerFireworksBang02 ) as Transform;
					break;
				}
				case 2:
				{
					activePopSoundPlayer = Instantiate ( SoundPlayerFireworksBang03 ) as Transform;
					break;
				}
			}
		}
	}
	
	
	public void PlayBoing ()
	{
		if ( PlaySoundFX )
		{
			Instantiate ( SoundPlayerBoing01 );
		}
	}
	
	
	public void PlayLouderBoing ()
	{
		if ( PlaySoundFX )
		{
			// Five copies of the same boing start together and stack into one louder sound.
			Instantiate ( SoundPlayerBoing01 );
			Instantiate ( SoundPlayerBoing01 );
			Instantiate ( SoundPlayerBoing01 );
			Instantiate ( SoundPlayerBoing01 );
			Instantiate ( SoundPlayerBoing01 );
		}
	}
	
	
	public void PlayGameSetupBoing ()
	{
		if ( PlaySoundFX )
		{
			// In the three set-up states, the counter lets only one boing through per 23 calls. In
			// any other state, each call plays a boing.
			if (   CubistryGame.Instance.GameState == CubistryGame.gameStates.PuzzleMode_SetUp
				|| CubistryGame.Instance.GameState == CubistryGame.gameStates.CubeAttackMode_SetUp
				|| CubistryGame.Instance.GameState == CubistryGame.gameStates.OneMinuteMode_SetUp
				)
			{
				gameSetupBoingCounter++;
				
				if ( gameSetupBoingCounter > BOINGS_TO_SKIP_BEFORE_PLAYING_A_BOING )
				{
					Instantiate ( SoundPlayerBoing01 );
					gameSetupBoingCounter = 0;
				}
			}
			else
			{
				Instantiate ( SoundPlayerBoing01 );
			}
		}
	}
	
	
	public void PlayMouseEnter ()
	{
		if ( PlaySoundFX )
		{
			Instantiate ( SoundPlayerMouseEnter );
		}
	}
	
	
	public void PlayMouseUp ()
	{
		if ( PlaySoundFX )
		{
			Instantiate ( SoundPlayerMouseUp );
		}
	}
	
	
	public void TogglePlayBgMusic ()
	{
		// Turning music off stops the AudioSource. Turning it on starts the game track, not the
		// splash track. Either way the choice is saved as 0 or 1 for Reset to read back.
		if ( PlayBgMusic )
		{
			PlayBgMusic = false;
			audio.Stop ();
			PlayerPrefs.SetInt ( "PlayBgMusic", 0 );
		}
		else if ( !PlayBgMusic )
		{
			PlayBgMusic = true;
			PlayGameBgMusic ();
			PlayerPrefs.SetInt ( "PlayBgMusic", 1 );
		}
	}
	
	
	public void TogglePlaySoundFX ()
	{
		// Flips the effects flag and saves it as 0 or 1, the values Reset reads back.
		if ( PlaySoundFX )
		{
			PlaySoundFX = false;
			PlayerPrefs.SetInt ( "PlaySoundFX", 0 );
		}
		else if ( !PlaySoundFX )
		{
			PlaySoundFX = true;
			PlayerPrefs.SetInt ( "PlaySoundFX", 1 );
		}
	}
}
