using UnityEngine;

public class Cube : MonoBehaviour
{
	/*** SHARED VARIABLES AND METHODS ***/
	public const float CUBE_SPAWN_SCALE_UP_TIME = 0.5f;

	private const float MOUSE_OVER_CUBE_SCALE = 0.9f;
	private const float SELECTED_CUBE_SCALE_BASE = 0.85f;
	private const float SELECTED_CUBE_SCALE_PING_PONG_RANGE = 0.14999998f;

	
	/*** PER-INSTANCE VARIABLES AND METHODS ***/
	public int CubeNum;		// the number of this cube - what in the cubes board will this cube
							// represent?
	public int CubeTypeNum; // what type of cube is this?
	public Transform Geom;	// the geometry of this cube	
	private float currentScale;
	private bool isSelected;
	private bool isMouseOver;
	
	public bool PlaySpawnSound;
	private float timer;
	private float initialScaleUpFinishTime;
	
	// Use this for initialization
	void Awake()
	{
		Reset ();
	}
	
	void Start()
	{
		if (PlaySpawnSound)
		{
			SoundManager.Instance.PlayGameSetupBoing ();	
		}	
	}
	
	void Reset()
	{
		isSelected = false;
		timer = 0;
		// Starts at zero scale so Update grows it in; TurnBackOn relies on this to regrow.
		Geom.localScale = new Vector3 (0, 0, 0);
	}
	
	// Update is called once per frame
	void Update()
	{
		if (CubistryGame.Instance.GameState != CubistryGame.gameStates.Paused)
		{
			if (isSelected)
			{
				// Pulses between 0.85 and 1.0 on the shared game timer, so all selected cubes
				// pulse in step.
				currentScale = SELECTED_CUBE_SCALE_BASE + Mathf.PingPong(CubistryGame.Instance.CubeTimer, 0.15f);
				Geom.localScale = new Vector3(currentScale, currentScale, currentScale);
			} 
			else
			{
				// See if this cube is just getting spawned - need to scale up
				if (timer < CUBE_SPAWN_SCALE_UP_TIME)
				{
					timer += Time.deltaTime;
					// Grows from 0 to full size over 0.5s, e.g. 0.25s elapsed gives scale 0.5.
					currentScale = timer / CUBE_SPAWN_SCALE_UP_TIME;	
					if (currentScale > 1)
					{
						currentScale = 1;
					}
					
					Geom.localScale = new Vector3(currentScale, currentScale, currentScale);
				}
			}
		}
	}
	
	public void Select()
	{
		// Only let two cubes be selected at once
		if (CubistryGame.Instance.NumSelectedCubes < 2)
		{					
			isSelected = true;
			CubistryGame.Instance.SelectCube(CubeNum);
			// Checked again after SelectCube so the second pick of a pair plays no select sound.
			if (CubistryGame.Instance.NumSelectedCubes < 2)
			{
				SoundManager.Instance.PlayCubeSelected ();
			}
		}
	}
	
	public void Deselect()
	{
		isSelected = false;
		Geom.localScale = new Vector3 (1, 1, 1);
	}
	
	public void Delete()
	{
		Destroy (gameObject);	
	}
	
	public void TurnOff(bool playPop)
	{
		// Particle index is CubeTypeNum - 1, so type numbers start at 1; type 0 would index -1.
		Instantiate (CubistryGame.Instance.Particles [CubeTypeNum - 1], transform.position, new Quaternion (0, 0, 0, 0));	
		if (playPop)
		{			
			SoundManager.Instance.PlayRandomPop ();
		}
		collider.enabled = false;
		Geom.renderer.enabled = false;
		// Stops Update until TurnBackOn re-enables it.
		enabled = false;
	}
	
	public void TurnBackOn(bool withSound)
	{
		Reset ();
		enabled = true;
		collider.enabled = true;
		Geom.renderer.enabled = true;
		if (withSound)
		{
			SoundManager.Instance.PlayBoing ();
		}
	}
}
