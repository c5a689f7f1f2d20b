/*
 * Runs the three game modes of a 6×6×6 cube-matching puzzle. Unity calls Awake once to load 54
 * cube and particle prefabs and the saved settings, and Update dispatches on GameState every
 * frame. Each mode's Start method calls Reset and sets a SetUp state; that state launches a setup
 * coroutine, which fills grid slots outward from the centre and then either sets the mode's Play
 * state or turns on the controls screen. Play handlers read touch or mouse input, match two
 * selected cubes of the same type, score them and test the mode's end condition, which saves
 * records to PlayerPrefs and switches to an end state. Grid slots are numbered z*36 + y*6 + x, and
 * SpawnedCubes, the frontier list and the used-slot array all share that numbering.
 */
using UnityEngine;
using System.Collections;
using System; 
using System.Collections.Generic;

public class CubistryGame : MonoBehaviour {
    /// <summary>
    /// Reference resolution for the HUD; Reset divides the real screen size by these to get
    /// ScreenRatioX/Y.
    /// </summary>
    private const float MAX_SCREEN_SIZE_X = 1280.0f;
    private const float MAX_SCREEN_SIZE_Y = 800.0f;

    /// <summary>
    /// Count of distinct cube types; Awake loads one cube prefab and one particle prefab per type,
    /// and prefab index i is file number i+1.
    /// </summary>
    private const int NUM_BASE_CUBES = 54;

    /// <summary>
    /// Cubes per side of the grid, so x, y and z each run from 0 to 5.
    /// </summary>
    private const int NUM_CUBES_XYZ = 6;
    private const int NUM_CUBES_XYZ_MINUS_ONE = 5;
    /// <summary>
    /// 6*6*6 slots; this is also the cube count at which a Cube Attack game ends.
    /// </summary>
    private const int NUM_SPAWNED_CUBES = 216;
    /// <summary>
    /// Slots in one z slice (6*6), and the slot-number step between neighbouring cubes in z.
    /// </summary>
    private const int NUM_ROWS_SQUARED = 36;
    /// <summary>
    /// Offset from a slot in the y=0 row of a slice to the slot above it in the y=5 row, used to
    /// detect the top edge.
    /// </summary>
    private const int NUM_ROWS_TIMES_FIVE = 30;
    /// <summary>
    /// First slot of the last z slice (5*36); slots from here up have no neighbour at z+1.
    /// </summary>
    private const int NUM_SPAWNED_CUBES_MINUS_NUM_ROWS_SQUARED = 180;

    /// <summary>
    /// Subtracted from each 0..5 grid index so the grid is centred on the origin: index 0 sits at
    /// -2.5 and index 5 at 2.5.
    /// </summary>
    private const float CUBES_POSITION_SHIFT_VALUE = 2.5f;

    private const int INITIAL_SPAWNED_CUBE_XYZ = 3; //1st = -2.5, 2nd = -1.5, 3rd = -0.5, 4th = 0.5, 5th = 1.5, 6th = 2.5

    /// <summary>
    /// Slot 86 is x=2, y=2, z=2 (86 = 2*36 + 2*6 + 2), one of the eight centre slots, so the flood
    /// fill starts in the middle of the grid.
    /// </summary>
    private const int NUM_CUBE_PUZZLE_MODE_INITIAL_SPAWN_SLOT = 86;

    private const float GAME_SETUP_CUBE_APPEARANCE_GAP_TIME = 0.005f;
	public const float GAME_SETUP_CUBE_APPEARANCE_TOTAL_TIME = 2.376f;
    private const float GAME_SETUP_CUBES_FINISH_APPEARING_TIME = 1.5799999f;
	
	private const float TIME_TO_WAIT_BEFORE_SPLASH_SCREEN_ON = 1.5f;
    /// <summary>
    /// Degrees per second of camera yaw while the setup coroutines spawn cubes; negative values
    /// turn the camera root the other way around its local Y axis.
    /// </summary>
    private const float GAME_SETUP_CAM_ROT_PER_SECOND_AT_START = -40.0f;
    /// <summary>
    /// Seconds over which the setup spin is scaled down to zero after the last cube has been
    /// placed.
    /// </summary>
    private const float GAME_SETUP_EASE_OUT_TIME = 1.5f;
    
    private const float GAME_END_POP_NEXT_POP_TIME_MIN = 0.05f;
    private const float GAME_END_POP_NEXT_POP_TIME_MAX = 0.2f;
    private const float WON_GAME_FIRST_POP_TIME = 1.0f;
    /// <summary>
    /// Bounds of the box, in world units on each axis, in which end-of-game particle pops appear;
    /// it is a little larger than the ±2.5 grid.
    /// </summary>
    private const float GAME_END_POP_SPAWN_LOC_MIN = -4.0f;
    private const float GAME_END_POP_SPAWN_LOC_MAX = 4.0f;

    private const int PLAY_TIME_LABEL_GUITEXTS_FONT_SIZE_MAX = 36;
    private const int PLAY_TIME_VALUE_GUITEXTS_FONT_SIZE_MAX = 94;

    private const int CUSTOM_CURSOR_WIDTH_AND_HEIGHT = 32;

    private const float RECORD_PLAY_TIME_LABEL_GUITEXTURE_MAX_WIDTH = 286f;
    private const float RECORD_PLAY_TIME_LABEL_GUITEXTURE_MAX_HEIGHT = 14f;
    private const float CURRENT_PLAY_TIME_LABEL_GUITEXTURE_MAX_WIDTH = 306f;
    private const float CURRENT_PLAY_TIME_LABEL_GUITEXTURE_MAX_HEIGHT = 14f;

    private const float PAUSE_BUTTON_GUITEXTURE_MAX_WIDTH = 65f;
    private const float PAUSE_BUTTON_GUITEXTURE_MAX_HEIGHT = 78f;
    private const float RESET_CAMERA_BUTTON_GUITEXTURE_MAX_WIDTH = 78f;
    private const float RESET_CAMERA_BUTTON_GUITEXTURE_MAX_HEIGHT = 78f;
    private const float UNDO_BUTTON_GUITEXTURE_MAX_WIDTH = 143f;
    private const float UNDO_BUTTON_GUITEXTURE_MAX_HEIGHT = 78f;

    private const float TIME_TO_WAIT_BEFORE_STARTING_CAM_ROTATION = 0.1f; 
    private const float CURRENT_ROT_AMT_DIVISION_FACTOR = 2.0f;
    private const float CURRENT_STOP_DURATION_TRIGGER_DISTANCE = 3.0f;
    private const float CURRENT_STOP_DURATION_CUT_OFF_TIME = 0.25f;
    private const float MAX_LAST_ROT_VALUE = 6.0f;
    private const float DRIFT_DURATION_DIVISION_FACTOR = 10.0f;
    private const float TOUCH_MOVE_DURATION_CUT_OFF_VALUE = 0.25f;

    private const float BASE_POINTS_PER_MATCH = 10.0f;
    /// <summary>
    /// Seconds a match keeps the combo window open; a further match inside the window raises the
    /// multiplier.
    /// </summary>
    private const float PUZZLE_MODE_COMBO_TIME = 2.5f;
    private const float CUBE_ATTACK_MODE_COMBO_TIME = 1.0f;

    /// <summary>
    /// Cube Attack respawn interval grows linearly from MIN to MAX seconds over
    /// CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MAX_TIME seconds of play, and the whole-number part of the
    /// interval is the number of pairs spawned each time.
    /// </summary>
    private const float CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MIN = 4.0f;
    private const float CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MAX = 24.0f;
    private const float CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_RANGE = CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MAX - CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MIN;
    /// <summary>
    /// Play time, in seconds, after which the Cube Attack interval stays at its maximum of 24 s.
    /// </summary>
    private const float CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MAX_TIME = 1800.0f;

    /// <summary>
    /// Delay after a game ends before IsGameEndButtonActiveTime reports true.
    /// </summary>
    private const float TIME_BEFORE_GAME_END_BUTTONS_ACTIVE = 0.75f;

    /// <summary>
    /// Each mode moves from SetUp to Play to its end state; Off covers the splash and menu screens,
    /// where Update dispatches nothing.
    /// </summary>
    public enum gameStates {
        Off, Paused,
        PuzzleMode_SetUp, PuzzleMode_Play, PuzzleMode_Won,
        CubeAttackMode_SetUp, CubeAttackMode_Play, CubeAttackMode_Ended,
        OneMinuteMode_SetUp, OneMinuteMode_Play, OneMinuteMode_Finished
    }
    /// <summary>
    /// PausedGameState is set to the mode's Play state at the end of each setup, and unpause,
    /// restart and new game all choose their mode from it.
    /// </summary>
    public gameStates GameState, PausedGameState;

    public static CubistryGame Instance;

    /// <summary>
    /// Ranges from 0 to 2; SelectCube ignores further selections until ProcessTwoCubesSelected
    /// resolves the pair.
    /// </summary>
    public int NumSelectedCubes;

    public int FirstSelectedCubeNum;
    public int SecondSelectedCubeNum;

    /// <summary>
    /// Rises by one in SpawnCube and falls by two on each match; Puzzle mode is won at 0 and Cube
    /// Attack ends at 216.
    /// </summary>
    public int NumCubesLeft;
    public int NumClearedCubes;

    public bool ClearPlayerPrefs;
    public bool WinGameAutomatically;

    public bool ShowTutorial, ShowTimers, TutorialWasShown, ShowWeldelinCompanyMsgs;

    public TextMesh RecordPlayTimeLabelTextMesh, RecordPlayTimeTextMesh;
    public TextMesh CurrentPlayTimeLabelTextMesh, CurrentPlayTimeTextMesh;
    public TextMesh RecordScoreLabelTextMesh, RecordScoreTextMesh;
    public TextMesh CurrentScoreLabelTextMesh, CurrentScoreTextMesh;
    public TextMesh CurrentMultiplierLabelTextMesh, CurrentMultiplierTextMesh, CurrentMultiplierXTextMesh;
    public TextMesh TimeRemainingLabelTextMesh, TimeRemainingTextMesh;
    public TextMesh RecordClearedCubesLabelTextMesh, RecordClearedCubesTextMesh;
    public TextMesh CurrentClearedCubesLabelTextMesh, CurrentClearedCubesTextMesh;

    public GUITexture PauseButtonGUITexture, ResetCameraButtonGUITexture, UndoButtonGUITexture;

    /// <summary>
    /// A play time of -1 means no record yet; the setups then show "59:59:99" in its place.
    /// </summary>
    public float RecordPuzzleModePlayTime, RecordPuzzleModeScore;
    public float RecordCubeAttackModePlayTime, RecordCubeAttackModeScore;
    public int RecordOneMinuteModeClearedCubes;

    public GameObject[] Particles;

    /// <summary>
    /// Indexed by slot number, so SpawnedCubes[s] is the cube at grid slot s, or null if that slot
    /// was never filled.
    /// </summary>
    public Cube[] SpawnedCubes;
    public float CurrentScore;

    /// <summary>
    /// playtimeTimer counts up in Puzzle and Cube Attack modes and down from 60 in One Minute mode;
    /// timer is zeroed when a game ends and then advanced by the end-state handlers for the pops
    /// and the button delay.
    /// </summary>
    private float timer, playtimeTimer;
    /// <summary>
    /// A repeating 0 to 1.5 value advanced in Update.
    /// </summary>
    public float CubeTimer { get; set; }
    private float currentMultiplier;

    private GameObject[] baseCubes;

    public GUIText DebugText;

    /// <summary>
    /// Keeps Update from starting the setup coroutine and HUD more than once while in a SetUp
    /// state; Reset clears it.
    /// </summary>
    private bool setUpWasStarted;
    /// <summary>
    /// Frontier of empty slots next to filled ones, holding boxed ints; the setups and Cube Attack
    /// draw random spawn slots from it.
    /// </summary>
    private ArrayList testableSlotsList;
    /// <summary>
    /// The slot that SpawnCube fills next; callers must set it before calling SpawnCube, which
    /// takes no slot parameter.
    /// </summary>
    private int cubeToBeTestedSlot;
    /// <summary>
    /// True for any slot already filled or already queued in the frontier, so
    /// AddToTestableSlotsIfOpen never queues a slot twice.
    /// </summary>
    private bool[] alreadyUsedSlotsTrackingArray;

    private float gameEndNextPopTime;
    private float popSpawnX, popSpawnY, popSpawnZ;

    private string timePlayedString;
    private float timePlayed_Hours, timePlayed_Minutes, timePlayed_Seconds, timePlayed_SubSeconds, playedTimerMinusTimePlayedHoursInSeconds;

    private float currentGameSetUpCameraRotationVal;

    public float ScreenRatioX { get; set; }
    public float ScreenRatioY { get; set; }

    public float ScreenHalfX { get; set; }
    public float ScreenHalfY { get; set; }

    private float currentRotAmtX, currentRotAmtY;

    private Touch touch;
    private RaycastHit hit;
    private Ray ray;
    private GameObject currentCubeObject;
    private Cube currentCube;

    private string stringToReturn;

    /// <summary>
    /// multiplierTimer is the combo window that lets a match raise the multiplier;
    /// multiplierDownTimer counts down to the next one-step decay.
    /// </summary>
    private float multiplierTimer, multiplierDownTimer;

    private bool newRecordTimeAchieved, newRecordScoreAchieved;

    public enum achievements { FlippedScore }

    /// <summary>
    /// cubeAttackModeCubeSpawnTimer counts up to cubeAttackModeCurrentCubeSpawnTime, the interval
    /// worked out at each Cube Attack respawn.
    /// </summary>
    private float cubeAttackModeCubeSpawnTimer, cubeAttackModeCurrentCubeSpawnTime;

    private int spawnedCubeType, cubeTypeNumRepeated;
    private int spawnedCubeXRow, spawnedCubeYRow, spawnedCubeZRow, spawnedCubeYRowsStartSlotNum;
    private float spawnedCubeX, spawnedCubeY, spawnedCubeZ;
    private int cubeAttackModeNumPairsToSpawn;

    private float mouseLastX, mouseLastY, mouseDeltaX, mouseDeltaY;

    /// <summary>
    /// timer is zeroed when a game ends and only advanced by the end-state handlers, so this turns
    /// true about 0.75 s into the end sequence.
    /// </summary>
    public bool IsGameEndButtonActiveTime {
        get {
            if (timer > TIME_BEFORE_GAME_END_BUTTONS_ACTIVE) { return true; }
            return false;
        }
    }

    /// <summary>
    /// Sets the static Instance, loads the prefabs, writes defaults for any missing PlayerPrefs
    /// keys, reads them into the fields, and finishes with Reset so per-game state starts clean.
    /// </summary>
    void Awake () {
        Instance = this;
        GameState = gameStates.Off;
        
        //load base cube prefabs
        baseCubes = new GameObject[NUM_BASE_CUBES];
        Particles = new GameObject[NUM_BASE_CUBES];

        // Numbers are padded to three digits, so type 1 loads "Cubes/Cube001" and type 54 loads
        // "Cubes/Cube054"; each particle prefab uses the same name under "Particles/".
        for (int cubeNumber = 1; cubeNumber <= NUM_BASE_CUBES; cubeNumber++) {
            string cubeNumberString;
            if (cubeNumber < 10) cubeNumberString = "00" + cubeNumber.ToString();
            else if (cubeNumber < 100) cubeNumberString = "0" + cubeNumber.ToString();
            else cubeNumberString = cubeNumber.ToString();

            baseCubes[cubeNumber - 1] = Resources.Load("Cubes/Cube" + cubeNumberString) as GameObject;
            Particles[cubeNumber - 1] = Resources.Load("Particles/Cube" + cubeNumberString) as GameObject;
        }

        // Runs before the default checks below, so a wipe is followed at once by writing the
        // defaults again.
        if (ClearPlayerPrefs) { PlayerPrefs.DeleteAll(); }

        if (!PlayerPrefs.HasKey("PlayBgMusic")) { PlayerPrefs.SetInt("PlayBgMusic", 1); }
        if (!PlayerPrefs.HasKey("PlaySoundFX")) { PlayerPrefs.SetInt("PlaySoundFX", 1); }

        // -1 is written as "no record", which the setup and record-checking code treat as any time
        // beating it.
        if (!PlayerPrefs.HasKey("RecordPlayTime")) { PlayerPrefs.SetFloat("RecordPlayTime", -1.0f); }
        RecordPuzzleModePlayTime = PlayerPrefs.GetFloat("RecordPlayTime");
        if (!PlayerPrefs.HasKey("RecordPuzzleModeScore")) { PlayerPrefs.SetFloat("RecordPuzzleModeScore", 0.0f); }
        RecordPuzzleModeScore = PlayerPrefs.GetFloat("RecordPuzzleModeScore");
        
        if (!PlayerPrefs.HasKey("RecordCubeAttackModePlayTime")) { PlayerPrefs.SetFloat("RecordCubeAttackModePlayTime", -1.0f); }
        RecordCubeAttackModePlayTime = PlayerPrefs.GetFloat("RecordCubeAttackModePlayTime");
        if (!PlayerPrefs.HasKey("RecordCubeAttackModeScore")) { PlayerPrefs.SetFloat("RecordCubeAttackModeScore", 0.0f); }
        RecordCubeAttackModeScore = PlayerPrefs.GetFloat("RecordCubeAttackModeScore");

        if (!PlayerPrefs.HasKey("RecordOneMinuteModeClearedCubes")) { PlayerPrefs.SetInt("RecordOneMinuteModeClearedCubes", 0); }
        RecordOneMinuteModeClearedCubes = PlayerPrefs.GetInt("RecordOneMinuteModeClearedCubes");

        // The controls screen is shown at setup when ShowTutorial is on or TutorialWasShown is
        // off; both default to 0 here.
        if (!PlayerPrefs.HasKey("TutorialWasShown")) { PlayerPrefs.SetInt("TutorialWasShown", 0); }
        if (PlayerPrefs.GetInt("TutorialWasShown") == 1) { TutorialWasShown = true; }
        else { TutorialWasShown = false; }

        if (!PlayerPrefs.HasKey("ShowTutorial")) { PlayerPrefs.SetInt("ShowTutorial", 0); }
        if (PlayerPrefs.GetInt("ShowTutorial") == 1) { ShowTutorial = true; }
        else { ShowTutorial = false; }

        if (!PlayerPrefs.HasKey("ShowTimers")) { PlayerPrefs.SetInt("ShowTimers", 1); }
        if (PlayerPrefs.GetInt("ShowTimers") == 1) { ShowTimers = true; }
        else { ShowTimers = false; }

        if (!PlayerPrefs.HasKey("ShowWeldelinCompanyMsgs")) { PlayerPrefs.SetInt("ShowWeldelinCompanyMsgs", 1); }
        if (PlayerPrefs.GetInt("ShowWeldelinCompanyMsgs") == 1) { ShowWeldelinCompanyMsgs = true; }
        else { ShowWeldelinCompanyMsgs = false; }

        //SETUP CODE FOR AMAZON GAMECIRCLE
        GameCircle.init(false, true, false, false);

        // Seeds the last mouse position so that Update's first delta is not measured from (0,0).
        mouseLastX = Input.mousePosition.x;
        mouseLastY = Input.mousePosition.y;


        Reset();
    }
	
	/// <summary>
	/// Clears all per-game state and builds fresh slot arrays and the frontier list; each
	/// Start...Game method calls it before entering its SetUp state.
	/// </summary>
	private void Reset () {
        timer = 0.0f;
        playtimeTimer = 0.0f;

        // CubeTimer restarts mid-cycle at 0.5 rather than 0.
        CubeTimer = 0.5f;

        //resolution independence variables
        ScreenRatioX = Screen.width / MAX_SCREEN_SIZE_X;
        ScreenRatioY = Screen.height / MAX_SCREEN_SIZE_Y;

        // The ratios above compare the screen to 1280x800; a 640x400 screen gives 0.5 for both.
        // The halves are worked out with integer division, so a 1281-pixel width gives 640.
        ScreenHalfX = Screen.width / 2;
        ScreenHalfY = Screen.height / 2;

        // A new array is needed for each game because slots are filled again from nothing;
        // ClearGame deletes the old cubes first when one is replaced.
        SpawnedCubes = new Cube[NUM_SPAWNED_CUBES];

        NumCubesLeft = 0;
        NumClearedCubes = 0;
        NumSelectedCubes = 0;

        setUpWasStarted = false;
        testableSlotsList = new ArrayList();
        // Puzzle and One Minute setups start their flood fill from the centre slot; Cube Attack
        // overwrites this with its own eight slots.
        cubeToBeTestedSlot = NUM_CUBE_PUZZLE_MODE_INITIAL_SPAWN_SLOT;
        alreadyUsedSlotsTrackingArray = new bool[NUM_SPAWNED_CUBES];

        gameEndNextPopTime = 0.0f;

        currentRotAmtX = 0.0f;
        currentRotAmtY = 0.0f;

        CurrentScore = 0.0f;
        currentMultiplier = 1.0f;

        stringToReturn = string.Empty;

        multiplierTimer = 0.0f;
        multiplierDownTimer = 0.0f;

        newRecordTimeAchieved = false;
        newRecordScoreAchieved = false;

        cubeAttackModeCubeSpawnTimer = 0.0f;
        // Cube Attack's first respawn interval is the 4 s minimum.
        cubeAttackModeCurrentCubeSpawnTime = CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MIN;

        spawnedCubeType = 0;
        cubeTypeNumRepeated = 0;

        spawnedCubeXRow = 0;
        spawnedCubeYRow = 0;
        spawnedCubeZRow = 0;
        spawnedCubeYRowsStartSlotNum = 0;

        spawnedCubeX = 0.0f;
        spawnedCubeY = 0.0f;
        spawnedCubeZ = 0.0f;

        // Begins at one pair; CubeAttackMode_Play sets the real count from the interval at each
        // respawn.
        cubeAttackModeNumPairsToSpawn = 1;
    }
	
	/// <summary>
	/// The per-frame driver: advances CubeTimer, handles Escape, updates the mouse delta, then runs
	/// the handler for the current GameState. Paused and Off have no case, so nothing moves in
	/// those states.
	/// </summary>
	private void Update () {
        // Climbs at half real-time speed and wraps to 0 after passing 1.5, so one cycle lasts
        // about 3 seconds.
        CubeTimer += (Time.deltaTime / 2.0f);

        if (CubeTimer > 1.5f) {
            CubeTimer = 0.0f;
        }

        if (Input.GetKeyDown("escape")) { Application.Quit(); }

        // The delta is worked out every frame, in every state, so that when rotation input is read
        // it always covers one frame only.
        mouseDeltaX = Input.mousePosition.x - mouseLastX;
        mouseDeltaY = Input.mousePosition.y - mouseLastY;
        mouseLastX = Input.mousePosition.x;
        mouseLastY = Input.mousePosition.y;


        // SetUp states start their coroutine once and then wait for it to change GameState; Play
        // and end states call their handler every frame.
        switch (GameState) {
            case gameStates.PuzzleMode_SetUp:
                if (!setUpWasStarted) {
                    // StartCoroutine by string must match the method name exactly, including case;
                    // the three setup names differ ("Setup" here, "SetUp" for Cube Attack).
                    StartCoroutine("PuzzleMode_Setup");
                    TurnOnGameHUD_PuzzleAndCubeAttackModes();
                    setUpWasStarted = true;
                }
                break;
            case gameStates.PuzzleMode_Play:
                PuzzleMode_Play();
                break;
            case gameStates.PuzzleMode_Won:
                PuzzleMode_Won();
                break;
            case gameStates.CubeAttackMode_SetUp:
                if (!setUpWasStarted) {
                    StartCoroutine("CubeAttackMode_SetUp");
                    TurnOnGameHUD_PuzzleAndCubeAttackModes();
                    setUpWasStarted = true;
                }
                break;
            case gameStates.CubeAttackMode_Play:
                CubeAttackMode_Play();
                break;
            case gameStates.CubeAttackMode_Ended:
                CubeAttackMode_Ended();
                break;
            case gameStates.OneMinuteMode_SetUp:
                if (!setUpWasStarted) {
                    StartCoroutine("OneMinuteMode_Setup");
                    TurnOnGameHUD_OneMinuteMode();
                    setUpWasStarted = true;
                }
                break;
            case gameStates.OneMinuteMode_Play:
                OneMinuteMode_Play();
                break;
            case gameStates.OneMinuteMode_Finished:
                OneMinuteMode_Finished();
                break;
        }
	}

    /// <summary>
    /// Only the three Play states are restored; for any other PausedGameState, GameState is left as
    /// it is.
    /// </summary>
    public void UnpauseBasedOnGametype() {
        switch (PausedGameState) {
            case gameStates.PuzzleMode_Play:
                GameState = gameStates.PuzzleMode_Play;
                break;
            case gameStates.CubeAttackMode_Play:
                GameState = gameStates.CubeAttackMode_Play;
                break;
            case gameStates.OneMinuteMode_Play:
                GameState = gameStates.OneMinuteMode_Play;
                break;
        }
    }

    // -- PUZZLE MODE CODE ------

    private IEnumerator PuzzleMode_Setup() {
        // A negative record means none has been set yet, so a placeholder is shown instead of
        // formatting -1.
        if (RecordPuzzleModePlayTime < 0.0f) { RecordPlayTimeTextMesh.text = "59:59:99"; } 
        else if (RecordPuzzleModePlayTime >= 0.0f) { RecordPlayTimeTextMesh.text = FormatTimePlayed(RecordPuzzleModePlayTime); }
        RecordScoreTextMesh.text = ReturnFormattedScore(RecordPuzzleModeScore);

        //add first cube to a testable slot
        cubeToBeTestedSlot = NUM_CUBE_PUZZLE_MODE_INITIAL_SPAWN_SLOT;
        // The start slot is queued and marked used before the loop, so the loop's first spawn
        // lands in it and it cannot be queued again as a neighbour.
        testableSlotsList.Add(cubeToBeTestedSlot);
        alreadyUsedSlotsTrackingArray[cubeToBeTestedSlot] = true; //mark it as already used

        //set up list of cube types to randomly pick and spawn cubes from
        ArrayList cubeTypes = new ArrayList();
        // Holds each type index twice, 108 entries. Each entry is used for one pair and then
        // removed, so every type fills exactly two pairs: 54 * 4 = 216 cubes, one per slot.
        for (int i = 0; i < NUM_BASE_CUBES; i++) {
            for (int x = 0; x < 2; x++) {
                cubeTypes.Add(i);
            }
        }

        //randomly pick the first cube type to spawn
        spawnedCubeType = (int)(UnityEngine.Random.value * cubeTypes.Count);
        // Counts how many cubes of the current entry have been placed; at 2 the entry is spent.
        cubeTypeNumRepeated = 0;

        //SetupCameraRotations
        float currentGameSetUpCameraRotationVal = GAME_SETUP_CAM_ROT_PER_SECOND_AT_START;

        // The local currentGameSetUpCameraRotationVal declared above is what this loop reads and
        // scales, and the field of the same name is not changed.
        int yieldCounter = 0;
        float timerForCamRot = 0.0f, timeLastCubeWasSpawned = 0.0f;
        float timeToStopSpinning = 1000.0f;

        // First phase: spawn one cube per pass while the frontier has slots. Second phase: once it
        // is empty, keep turning the camera while the spin is scaled down until
        // timeToStopSpinning.
        while (timerForCamRot < timeToStopSpinning) {
            if (testableSlotsList.Count > 0) {
                // Removes the spent entry by its index in the shrinking list, so the random draw
                // below only lands on entries with pairs left.
                if (cubeTypeNumRepeated == 2) {
                    cubeTypes.RemoveAt(spawnedCubeType);
                    spawnedCubeType = (int)(UnityEngine.Random.value * cubeTypes.Count);
                    cubeTypeNumRepeated = 0;
                }

                yieldCounter++;
                // Waits only every fourth spawn, so cubes appear in groups of about four at a
                // time.
                if (yieldCounter > 3) {
                    yield return new WaitForSeconds(GAME_SETUP_CUBE_APPEARANCE_GAP_TIME);
                    yieldCounter = 0;
                }

                // Places a cube of the current type at cubeToBeTestedSlot, which is either the
                // start slot or the slot drawn at the end of the previous pass.
                SpawnCube((int)cubeTypes[spawnedCubeType], true);

                cubeTypeNumRepeated++;

                // Queues the new cube's open neighbours and removes its own slot from the
                // frontier.
                ProcessAddingToTestableSlots(cubeToBeTestedSlot);

                if (testableSlotsList.Count > 0) {
                    // The next spawn slot is drawn at random from the frontier, so the fill grows
                    // outward from the centre in a random order until all 216 slots are used.
                    cubeToBeTestedSlot = (int)testableSlotsList[(int)(UnityEngine.Random.value * testableSlotsList.Count)];
                } else {
                    // Every slot is filled; the ease-out starts from now and lasts
                    // GAME_SETUP_EASE_OUT_TIME.
                    timeLastCubeWasSpawned = timerForCamRot;
                    timeToStopSpinning = timeLastCubeWasSpawned + GAME_SETUP_EASE_OUT_TIME;
                }
            } else {
                // Fraction of the ease-out used so far; the spin is multiplied by (1 - fraction)
                // each fixed step, so the factor falls toward 0. For example, at 0.75 s in the
                // factor is 0.5.
                float percentageEaseOutIsComplete = (timerForCamRot - timeLastCubeWasSpawned) / GAME_SETUP_EASE_OUT_TIME;
                currentGameSetUpCameraRotationVal = (1.0f - percentageEaseOutIsComplete) * currentGameSetUpCameraRotationVal;
                yield return new WaitForFixedUpdate();
            }

            // Past the end of the ease-out the factor turns negative, which would flip the spin's
            // sign; the clamp keeps the rotation at zero instead.
            if (currentGameSetUpCameraRotationVal > 0.0f) { currentGameSetUpCameraRotationVal = 0.0f; }
            CameraRoot.Instance.transform.Rotate(0.0f, currentGameSetUpCameraRotationVal * Time.deltaTime, 0.0f, Space.Self);

            timerForCamRot += Time.deltaTime;
        }

        // When the controls screen is turned on, GameState is left in SetUp and this coroutine
        // sets no Play state.
        if (ShowTutorial || !TutorialWasShown) { ControlsScreen.Instance.TurnOn(true); } 
        else { GameState = gameStates.PuzzleMode_Play; }

        // Recorded so that pause, restart and new-game calls know which mode is running.
        PausedGameState = gameStates.PuzzleMode_Play;
    }

    /// <summary>
    /// Per-frame Puzzle play: advances the clock, handles input, decays the multiplier, resolves a
    /// selected pair, refreshes the time display, then checks for a win.
    /// </summary>
    private void PuzzleMode_Play() {
        playtimeTimer += Time.deltaTime;

        HandleInput();
        ProcessMultiplier();
        ProcessTwoCubesSelected();
        UpdateTimeDisplay_PuzzleAndCubeAttackMode();
        // Runs before the win check, so an automatic win takes effect in the same frame.
        Cheat_AutoWinPuzzleModeGame();

        // All cubes matched. The win block runs once, because GameState changes here and Update
        // stops calling this method.
        if (NumCubesLeft <= 0) {
            GameState = gameStates.PuzzleMode_Won;
            // During play timer is not advanced by the Play handlers, so the first pop lands
            // WON_GAME_FIRST_POP_TIME into the end sequence after timer is zeroed below.
            gameEndNextPopTime = timer + WON_GAME_FIRST_POP_TIME;

            // Puzzle records favour the shorter time; a negative stored record means none yet, so
            // any finish sets one.
            if (RecordPuzzleModePlayTime < 0.0f || playtimeTimer < RecordPuzzleModePlayTime) {
                RecordRecordPuzzleModePlayTime();
                newRecordTimeAchieved = true;
            }

            if (RecordPuzzleModeScore < CurrentScore) {
                RecordRecordPuzzleModeScore();
                newRecordScoreAchieved = true;
            }

            // Chooses one end screen from the two record flags: both, time only, score only, or
            // neither.
            if (newRecordTimeAchieved && newRecordScoreAchieved) { NewRecordScreen.Instance.TurnOn_RecordTime_RecordScore(); }
            else if (newRecordTimeAchieved && !newRecordScoreAchieved) { NewRecordScreen.Instance.TurnOn_RecordTime_NoRecordScore(); }
            else if (newRecordScoreAchieved) { NewRecordScreen.Instance.TurnOn_RecordScore(); }
            else { WonScreen.Instance.TurnOn(); }

            //reset timer to zero, to use it to time increasing pops
            timer = 0.0f;

            //SUBMIT AMAZON LEADERBOARDS
            GameCircle.submitScore("puzzleModeTime", (long)playtimeTimer);
            // Both values are cast to long, so fractions are dropped; 83.7 seconds is submitted as
            // 83.
            GameCircle.submitScore("puzzleModeScore", (long)CurrentScore);
        }
    }

    /// <summary>
    /// The win state only plays particle pops; leaving it depends on other code changing GameState.
    /// </summary>
    private void PuzzleMode_Won() {
        DoGameEndPops();
    }

    // -- CUBE ATTACK MODE CODE ------

    private IEnumerator CubeAttackMode_SetUp() {
        // Same record display as Puzzle mode, but reads the Cube Attack record fields.
        if (RecordCubeAttackModePlayTime < 0.0f) { RecordPlayTimeTextMesh.text = "59:59:99"; } 
        else if (RecordCubeAttackModePlayTime >= 0.0f) { RecordPlayTimeTextMesh.text = FormatTimePlayed(RecordCubeAttackModePlayTime); }
        RecordScoreTextMesh.text = ReturnFormattedScore(RecordCubeAttackModeScore);

        // Turns the camera root 45° about its local Y before the starting cubes appear.
        CameraRoot.Instance.transform.Rotate(0.0f, 45.0f, 0.0f, Space.Self);

        // Cube Attack draws types from all 54 without removal, so a type can appear in more than
        // one pair.
        spawnedCubeType = (int)(UnityEngine.Random.value * baseCubes.Length); //randomly pick how to start
        cubeTypeNumRepeated = 0;

        // The eight centre slots, with x, y and z each 2 or 3, listed in pairs of opposite
        // corners: 86 is (2,2,2) and 129 is (3,3,3).
        int[] cubeSlotToSpawnInto = new int[] { 86, 129, 87, 128, 92, 123, 93, 122 };

        // All eight are marked used before any spawn, so filling one never queues another centre
        // slot as a neighbour.
        for (int i = 0; i < 8; i++) {
            cubeToBeTestedSlot = cubeSlotToSpawnInto[i];
            alreadyUsedSlotsTrackingArray[cubeToBeTestedSlot] = true;
        }

        // Each slot is added to the frontier and then taken out again by
        // ProcessAddingToTestableSlots, which leaves only their outer neighbours queued. The
        // repeat count changes the type every two cubes, so each listed pair shares one type.
        for (int i = 0; i < 8; i++) {
            cubeToBeTestedSlot = cubeSlotToSpawnInto[i];
            testableSlotsList.Add(cubeToBeTestedSlot);

            if (cubeTypeNumRepeated == 2) {
                spawnedCubeType = (int)(UnityEngine.Random.value * baseCubes.Length);
                cubeTypeNumRepeated = 0;
            }

            SpawnCube(spawnedCubeType, true);

            cubeTypeNumRepeated++;

            ProcessAddingToTestableSlots(cubeToBeTestedSlot);

            yield return new WaitForSeconds(GAME_SETUP_CUBE_APPEARANCE_GAP_TIME);
        }

        if (ShowTutorial || !TutorialWasShown) { ControlsScreen.Instance.TurnOn(true); } 
        else { GameState = gameStates.CubeAttackMode_Play; }

        PausedGameState = gameStates.CubeAttackMode_Play;
    }

    /// <summary>
    /// Per-frame Cube Attack play: the same input and match handling as Puzzle mode, plus timed
    /// respawns of pairs. The game ends when the grid is full.
    /// </summary>
    private void CubeAttackMode_Play() {
        playtimeTimer += Time.deltaTime;

        HandleInput();
        ProcessMultiplier();
        ProcessTwoCubesSelected();
        UpdateTimeDisplay_PuzzleAndCubeAttackMode();

        //spawning pairs of cubes over time
        if (NumCubesLeft < NUM_SPAWNED_CUBES) {
            cubeAttackModeCubeSpawnTimer += Time.deltaTime;

            // A respawn also fires at once when the grid is empty, so the player is never left
            // without cubes.
            if (cubeAttackModeCubeSpawnTimer > cubeAttackModeCurrentCubeSpawnTime || NumCubesLeft == 0) {
                if (playtimeTimer > CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MAX_TIME) {
                    cubeAttackModeCurrentCubeSpawnTime = CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MAX;
                } else {
                    // Linear growth of the interval; at 900 s, percent = 0.5 and the interval is 4
                    // + 0.5 * 20 = 14 s.
                    float percent = (playtimeTimer / CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MAX_TIME);
                    cubeAttackModeCurrentCubeSpawnTime = CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_MIN + percent * CUBE_ATTACK_MODE_CUBE_SPAWN_TIME_RANGE;
                }
                // The pair count is the whole-number part of the interval, so at 14 s, 14 pairs
                // spawn. Spawns become larger as well as less frequent over time.
                cubeAttackModeNumPairsToSpawn = (int)cubeAttackModeCurrentCubeSpawnTime;

                // Counts change only by whole pairs, starting from 8, so NumCubesLeft stays even
                // and a pair always fits while it is below 216.
                for (int i = 0; i < cubeAttackModeNumPairsToSpawn; i++) {
                    if (NumCubesLeft < NUM_SPAWNED_CUBES) {
                        CubeAttackMode_Play_SpawnCubes();
                    }
                }

                SoundManager.Instance.PlayGameSetupBoing();

                cubeAttackModeCubeSpawnTimer = 0.0f;
            }
        }

        //check for end condition
        if (NumCubesLeft >= NUM_SPAWNED_CUBES) {
            // Cube Attack ends when the grid is full; the end block runs once because GameState
            // changes here.
            GameState = gameStates.CubeAttackMode_Ended;
            gameEndNextPopTime = timer + WON_GAME_FIRST_POP_TIME;

            // Cube Attack records favour the longer time survived, the opposite of Puzzle mode.
            if (RecordCubeAttackModePlayTime < 0.0f || playtimeTimer > RecordCubeAttackModePlayTime) {
                RecordRecordCubeAttackModePlayTime();
                newRecordTimeAchieved = true;
            }

            if (RecordCubeAttackModeScore < CurrentScore) {
                RecordRecordCubeAttackModeScore();
                newRecordScoreAchieved = true;
            }

            if (newRecordTimeAchieved && newRecordScoreAchieved) { NewRecordScreen.Instance.TurnOn_RecordTime_RecordScore(); }
            else if (newRecordTimeAchieved && !newRecordScoreAchieved) { NewRecordScreen.Instance.TurnOn_RecordTime_NoRecordScore(); }
            else if (newRecordScoreAchieved) { NewRecordScreen.Instance.TurnOn_RecordScore(); }
            else { CubeAttackOverScreen.Instance.TurnOn(); }

            //reset timer to zero, to use it to time increasing pops
            timer = 0.0f;

            //SUBMIT AMAZON LEADERBOARDS
            GameCircle.submitScore("cubeAttackModeTime", (long)playtimeTimer);
            GameCircle.submitScore("cubeAttackModeScore", (long)CurrentScore);
        }
    }

    /// <summary>
    /// Spawns one pair of a single random type. Each cube of the pair takes its own random frontier
    /// slot, and that slot's open neighbours are then queued.
    /// </summary>
    private void CubeAttackMode_Play_SpawnCubes() {
        spawnedCubeType = (int)(UnityEngine.Random.value * baseCubes.Length);

        for (int i = 0; i < 2; i++) {
            // Frontier entries come from neighbour queuing and from slots cleared by matches,
            // since ProcessTwoCubesSelected adds them back.
            cubeToBeTestedSlot = (int)testableSlotsList[(int)(UnityEngine.Random.value * testableSlotsList.Count)];
            SpawnCube(spawnedCubeType, false);
            ProcessAddingToTestableSlots(cubeToBeTestedSlot);
        }
    }

    /// <summary>
    /// No pops in this end state; timer only advances so IsGameEndButtonActiveTime can turn true.
    /// </summary>
    private void CubeAttackMode_Ended() {
        timer += Time.deltaTime;
    }

    // -- ONE MINUTE MODE CODE ------

    private IEnumerator OneMinuteMode_Setup() {
        // Sets the clock to 60 s and clears the counters before the same centre-out fill used in
        // Puzzle mode.
        OneMinuteModeReset();

        //add first cube to a testable slot
        cubeToBeTestedSlot = NUM_CUBE_PUZZLE_MODE_INITIAL_SPAWN_SLOT;
        testableSlotsList.Add(cubeToBeTestedSlot);
        alreadyUsedSlotsTrackingArray[cubeToBeTestedSlot] = true; //mark it as already used

        //set up list of cube types to randomly pick and spawn cubes from
        ArrayList cubeTypes = new ArrayList();
        for (int i = 0; i < NUM_BASE_CUBES; i++) {
            for (int x = 0; x < 2; x++) {
                cubeTypes.Add(i);
            }
        }

        //randomly pick the first cube type to spawn
        spawnedCubeType = (int)(UnityEngine.Random.value * cubeTypes.Count);
        cubeTypeNumRepeated = 0;

        //SetupCameraRotations
        float currentGameSetUpCameraRotationVal = GAME_SETUP_CAM_ROT_PER_SECOND_AT_START;

        int yieldCounter = 0;
        float timerForCamRot = 0.0f, timeLastCubeWasSpawned = 0.0f;
        float timeToStopSpinning = 1000.0f;

        while (timerForCamRot < timeToStopSpinning) {
            if (testableSlotsList.Count > 0) {
                if (cubeTypeNumRepeated == 2) {
                    cubeTypes.RemoveAt(spawnedCubeType);
                    spawnedCubeType = (int)(UnityEngine.Random.value * cubeTypes.Count);
                    cubeTypeNumRepeated = 0;
                }

                yieldCounter++;
                if (yieldCounter > 3) {
                    yield return new WaitForSeconds(GAME_SETUP_CUBE_APPEARANCE_GAP_TIME);
                    yieldCounter = 0;
                }

                SpawnCube((int)cubeTypes[spawnedCubeType], true);

                cubeTypeNumRepeated++;

                ProcessAddingToTestableSlots(cubeToBeTestedSlot);

                if (testableSlotsList.Count > 0) {
                    cubeToBeTestedSlot = (int)testableSlotsList[(int)(UnityEngine.Random.value * testableSlotsList.Count)];
                } else {
                    timeLastCubeWasSpawned = timerForCamRot;
                    timeToStopSpinning = timeLastCubeWasSpawned + GAME_SETUP_EASE_OUT_TIME;
                }
            } else {
                float percentageEaseOutIsComplete = (timerForCamRot - timeLastCubeWasSpawned) / GAME_SETUP_EASE_OUT_TIME;
                currentGameSetUpCameraRotationVal = (1.0f - percentageEaseOutIsComplete) * currentGameSetUpCameraRotationVal;
                yield return new WaitForFixedUpdate();
            }

            if (currentGameSetUpCameraRotationVal > 0.0f) { currentGameSetUpCameraRotationVal = 0.0f; }
            CameraRoot.Instance.transform.Rotate(0.0f, currentGameSetUpCameraRotationVal * Time.deltaTime, 0.0f, Space.Self);

            timerForCamRot += Time.deltaTime;
        }

        if (ShowTutorial || !TutorialWasShown) { ControlsScreen.Instance.TurnOn(true); }
        else { GameState = gameStates.OneMinuteMode_Play; }

        PausedGameState = gameStates.OneMinuteMode_Play;
    }

    private void OneMinuteMode_Play() {
        // The clock counts down here, and the game ends once it reaches zero or less.
        playtimeTimer -= Time.deltaTime;

        HandleInput();
        ProcessTwoCubesSelected();
        UpdateTimeDisplay_OneMinuteMode();

        // One Minute mode ends on time alone; the number of cubes left plays no part.
        if (playtimeTimer <= 0.0f) {
            GameState = gameStates.OneMinuteMode_Finished;
            gameEndNextPopTime = timer + WON_GAME_FIRST_POP_TIME;

            // Only the cleared-cube count is a record in this mode; the score flag is reused to
            // choose the screen.
            if (RecordOneMinuteModeClearedCubes < NumClearedCubes) {
                RecordRecordOneMinuteModeClearedCubes();
                newRecordScoreAchieved = true;
            }

            if (newRecordScoreAchieved) { NewRecordScreen.Instance.TurnOn_RecordOneMinuteModeClearedCubes(); } 
            else { TimesUpScreen.Instance.TurnOn(); }

            //reset timer to zero, to use it to time increasing pops
            timer = 0.0f;

            //SUBMIT AMAZON LEADERBOARDS
            GameCircle.submitScore("clearedCubes1Minute", (long)NumClearedCubes);
        }
    }

    private void OneMinuteMode_Finished() {
        DoGameEndPops();
    }

    private void OneMinuteModeReset() {
        NumClearedCubes = 0;
        // The display is written directly because FormatTimePlayed(60) gives the same "01:00:00".
        playtimeTimer = 60.0f;
        TimeRemainingTextMesh.text = "01:00:00";
        RecordClearedCubesTextMesh.text = RecordOneMinuteModeClearedCubes.ToString();
        CurrentClearedCubesTextMesh.text = NumClearedCubes.ToString();
    }

    // -- SHARED ZONE CODE ------

    public void ClearGame() {
        // Call Delete() on each spawned cube - removes cubes
        for (int cubeSlot = 0; cubeSlot < NUM_SPAWNED_CUBES; cubeSlot++) {
            // Slots never filled stay null and are skipped. Cubes that are still active are turned
            // off without effects before Delete.
            if (SpawnedCubes[cubeSlot] != null) {
                if (SpawnedCubes[cubeSlot].enabled){ SpawnedCubes[cubeSlot].TurnOff(false); }
                SpawnedCubes[cubeSlot].Delete();
            }
        }

        SoundManager.Instance.PlayRandomPop();

        // Also sets the score, multiplier and play time back to their start values, but leaves
        // GameState, the slot arrays and NumCubesLeft for Reset to handle.
        CameraRoot.Instance.Reset();
        ResetCurrentScoreAndMultiplierAndPlaytime();
    }

    /// <summary>
    /// Puzzle and One Minute restarts keep the same layout; Cube Attack has no such restart and
    /// starts a new game instead.
    /// </summary>
    public void RestartBasedOnGametypeFromPause() {
        switch (PausedGameState) {
            case gameStates.PuzzleMode_Play:
                RestartPuzzleModeGame();
                break;
            case gameStates.CubeAttackMode_Play:
                StartNewCubeAttackModeGame();
                break;
            case gameStates.OneMinuteMode_Play:
                RestartOneMinuteModeGame();
                break;
        }
    }

    /// <summary>
    /// Clears the current cubes and starts a fresh game of the mode stored in PausedGameState.
    /// </summary>
    public void StartNewGameBasedOnGametype() {
        switch (PausedGameState) {
            case gameStates.PuzzleMode_Play:
            case gameStates.PuzzleMode_Won:
                StartNewPuzzleModeGame();
                break;
            case gameStates.CubeAttackMode_Play:
            case gameStates.CubeAttackMode_Ended:
                StartNewCubeAttackModeGame();
                break;
            case gameStates.OneMinuteMode_Play:
            case gameStates.OneMinuteMode_Finished:
                StartNewOneMinuteModeGame();
                break;
        }
    }

    // -- PUZZLE MODE METHODS ------

    public void StartPuzzleModeGame() {
        // Reset runs before the state change, so the next Update sees a clean setup flag and
        // starts the setup coroutine.
        Reset();
        GameState = gameStates.PuzzleMode_SetUp;

        SoundManager.Instance.PlayGameBgMusic();
    }

    public void RestartPuzzleModeGame() {
        for (int alreadySpawnedCube = 0; alreadySpawnedCube < NUM_SPAWNED_CUBES; alreadySpawnedCube++) {
            // Turns matched cubes back on in their original slots. This reads every entry, which
            // depends on the setup fill having placed a cube in all 216 slots.
            if (!SpawnedCubes[alreadySpawnedCube].enabled) { SpawnedCubes[alreadySpawnedCube].TurnBackOn(false); }
        }

        // After the restart every slot holds an active cube again, so the count goes straight back
        // to the full 216.
        NumCubesLeft = NUM_SPAWNED_CUBES;
        ResetCurrentScoreAndMultiplierAndPlaytime();

        SoundManager.Instance.PlayLouderBoing();
    }

    /// <summary>
    /// Same layout restart for One Minute mode; OneMinuteModeReset restores the clock and counters,
    /// but the score and multiplier are left alone.
    /// </summary>
    public void RestartOneMinuteModeGame() {
        for (int alreadySpawnedCube = 0; alreadySpawnedCube < NUM_SPAWNED_CUBES; alreadySpawnedCube++) {
            if (!SpawnedCubes[alreadySpawnedCube].enabled) { SpawnedCubes[alreadySpawnedCube].TurnBackOn(false); }
        }

        OneMinuteModeReset();

        SoundManager.Instance.PlayLouderBoing();
    }

    /// <summary>
    /// ClearGame must run first, because StartPuzzleModeGame's Reset replaces SpawnedCubes and
    /// would lose the references to the old cubes.
    /// </summary>
    public void StartNewPuzzleModeGame() {
        ClearGame();
        StartPuzzleModeGame();
    }

    // -- CUBE ATTACK MODE METHODS ------

    public void StartCubeAttackModeGame() {
        Reset();
        GameState = gameStates.CubeAttackMode_SetUp;

        SoundManager.Instance.PlayGameBgMusic();
    }

    /// <summary>
    /// ClearGame runs before Reset for the same reason as in StartNewPuzzleModeGame.
    /// </summary>
    private void StartNewCubeAttackModeGame() {
        ClearGame();
        StartCubeAttackModeGame();
    }

    // -- ONE MINUTE MODE METHODS ------

    public void StartOneMinuteModeGame() {
        Reset();

        GameState = gameStates.OneMinuteMode_SetUp;
        SoundManager.Instance.PlayGameBgMusic();
    }

    public void StartNewOneMinuteModeGame() {
        ClearGame();
        StartOneMinuteModeGame();
    }

    // -- SHARED ZONE METHODS ------

    private void SpawnCube(int cubeTypeToSpawn, bool playSpawnSound) {
        //set zRow and yRow first so xRow can be calculated
        spawnedCubeZRow = cubeToBeTestedSlot / NUM_ROWS_SQUARED;
        spawnedCubeYRowsStartSlotNum = spawnedCubeZRow * NUM_ROWS_SQUARED;
        spawnedCubeYRow = (cubeToBeTestedSlot - spawnedCubeYRowsStartSlotNum) / NUM_CUBES_XYZ;
        // Splits cubeToBeTestedSlot into grid indices, and the lines below turn each index into a
        // position by subtracting 2.5. Slot 86 gives z=2, y=(86-72)/6=2, x=86-72-12=2, so the cube
        // is placed at (-0.5,-0.5,-0.5).
        spawnedCubeXRow = cubeToBeTestedSlot - (spawnedCubeYRowsStartSlotNum + spawnedCubeYRow * NUM_CUBES_XYZ);

        //prettify numbers to be coordinates that are readable
        spawnedCubeX = spawnedCubeXRow - CUBES_POSITION_SHIFT_VALUE;
        spawnedCubeY = spawnedCubeYRow - CUBES_POSITION_SHIFT_VALUE;
        spawnedCubeZ = spawnedCubeZRow - CUBES_POSITION_SHIFT_VALUE;

        //spawn cube at those coordinates
        GameObject instantiatedCube = Instantiate(baseCubes[cubeTypeToSpawn], new Vector3(spawnedCubeX, spawnedCubeY, spawnedCubeZ), Quaternion.identity) as GameObject;

        //get cube gameobject and set initial data
        Cube instantiatedCubeCube = instantiatedCube.GetComponent("Cube") as Cube;
        // The cube learns its own slot through CubeNum, and SpawnedCubes is indexed by that same
        // number, so selections report slot numbers.
        instantiatedCubeCube.PlaySpawnSound = playSpawnSound;
        instantiatedCubeCube.CubeNum = cubeToBeTestedSlot;
        SpawnedCubes[cubeToBeTestedSlot] = instantiatedCubeCube;

        // Counts every cube placed, both during setup and for Cube Attack respawns.
        NumCubesLeft++;
    }

    /// <summary>
    /// First call fills the first selection and second call the second; any further call is ignored
    /// until the pair is resolved.
    /// </summary>
    public void SelectCube(int cubeToSelectNum) {
        if (NumSelectedCubes == 0) {
            FirstSelectedCubeNum = cubeToSelectNum;
            NumSelectedCubes++;
        } else if (NumSelectedCubes == 1) {
            SecondSelectedCubeNum = cubeToSelectNum;
            NumSelectedCubes++;
        }
    }

    /// <summary>
    /// A mismatched pair drops the old first cube and keeps the newer one as the single selection.
    /// Picking the same cube twice keeps it selected. Both cases leave one cube selected.
    /// </summary>
    public void DeselectSelectedCubes(bool cubesAreSame) {
        if (!cubesAreSame) {
            SpawnedCubes[FirstSelectedCubeNum].Deselect();
            FirstSelectedCubeNum = SecondSelectedCubeNum;
        }
        NumSelectedCubes = 1;

        SoundManager.Instance.PlayCubesDeactivated();
    }

    private void GivePoints() {
        CurrentScore += (BASE_POINTS_PER_MATCH * currentMultiplier);

        // The score wraps past 100,000,000: 99,999,995 + 10 gives 100,000,005, which becomes 5.
        if (CurrentScore > 100000000.0f) { CurrentScore = CurrentScore - 100000000.0f; AchievementAchieved(achievements.FlippedScore); }

        CurrentScoreTextMesh.text = ReturnFormattedScore(CurrentScore);
    }

    /// <summary>
    /// Resolves a full selection: same slot, or a type mismatch, deselects; a type match turns both
    /// cubes off, updates the combo timers and counts, and adds points.
    /// </summary>
    private void ProcessTwoCubesSelected() {
        if (NumSelectedCubes >= 2) {
            if (FirstSelectedCubeNum != SecondSelectedCubeNum) {
                // Matching compares CubeTypeNum on the Cube components; type index alone decides a
                // match, not position.
                if (SpawnedCubes[FirstSelectedCubeNum].CubeTypeNum == SpawnedCubes[SecondSelectedCubeNum].CubeTypeNum) {
                    SpawnedCubes[FirstSelectedCubeNum].TurnOff(true);
                    SpawnedCubes[SecondSelectedCubeNum].TurnOff(true);
                    NumCubesLeft = (NumCubesLeft - 2);

                    // The multiplier rises only while the combo window is open or a combo is
                    // already running. A first match leaves it at 1 and opens the window; a second
                    // match inside 2.5 s makes it 2, worth 20 points.
                    if (multiplierTimer > 0.0f || currentMultiplier > 1) { currentMultiplier++; CurrentMultiplierTextMesh.text = currentMultiplier.ToString(); }
                    // One Minute mode never sets the combo timers, which Reset zeroes, so its
                    // multiplier stays 1 and every match is worth 10 points.
                    switch (GameState) {
                        case gameStates.PuzzleMode_Play:
                            multiplierTimer = PUZZLE_MODE_COMBO_TIME;
                            multiplierDownTimer = PUZZLE_MODE_COMBO_TIME;
                            break;
                        case gameStates.CubeAttackMode_Play:
                            multiplierTimer = CUBE_ATTACK_MODE_COMBO_TIME;
                            multiplierDownTimer = CUBE_ATTACK_MODE_COMBO_TIME;
                            // Cube Attack deletes matched cubes and returns their slots to the
                            // frontier so that respawns can refill them. Puzzle and One Minute
                            // only turn cubes off, so restarts can turn them back on.
                            SpawnedCubes[FirstSelectedCubeNum].Delete();
                            testableSlotsList.Add(FirstSelectedCubeNum);
                            SpawnedCubes[SecondSelectedCubeNum].Delete();
                            testableSlotsList.Add(SecondSelectedCubeNum);
                            break;
                        case gameStates.OneMinuteMode_Play:
                            NumClearedCubes = (NumClearedCubes + 2);
                            CurrentClearedCubesTextMesh.text = NumClearedCubes.ToString();
                            break;
                    }

                    GivePoints();
                    NumSelectedCubes = 0;
                }
                else { DeselectSelectedCubes(false); }
            }
            else { DeselectSelectedCubes(true); }
        }
    }

    /// <summary>
    /// Called each frame in Puzzle and Cube Attack play. Both timers run down, and the multiplier
    /// drops by one each time the down timer runs out.
    /// </summary>
    private void ProcessMultiplier() {
        multiplierTimer -= Time.deltaTime;
        multiplierDownTimer -= Time.deltaTime;

        //if timer is done and current multiplier is greater than 1, reduce current multiplier by 1, start downTimer again
        if (multiplierDownTimer < 0.0f && currentMultiplier > 1.0f) {
            // Each decay step restarts the down timer at the Puzzle combo time, in either mode, so
            // a multiplier of 3 falls to 1 over about two more steps.
            currentMultiplier -= 1;
            multiplierDownTimer = (PUZZLE_MODE_COMBO_TIME);
            CurrentMultiplierTextMesh.text = currentMultiplier.ToString();
        }
    }

    /// <summary>
    /// Queues every open neighbour of the given slot in ±x, ±y and ±z, skipping directions that
    /// leave the grid, then takes the slot itself out of the frontier. Slot 86 (2,2,2) queues 87,
    /// 85, 92, 80, 122 and 50.
    /// </summary>
    private void ProcessAddingToTestableSlots(int cubeToAddToTestableSlots) {
        //add cube to the right of it to testable slot, if it's not on the right edge border
        int edgeCheckCounter = 0, edgeCheck = 3;
        // Walks the row starts 0, 6, 12 … up to the slot; a slot equal to a row start has x=0, and
        // one equal to row start + 5 has x=5. Any other slot has both x neighbours.
        for (; cubeToAddToTestableSlots >= edgeCheckCounter; edgeCheckCounter = edgeCheckCounter + NUM_CUBES_XYZ) {
            if (cubeToAddToTestableSlots == edgeCheckCounter) edgeCheck = 1;
            if (cubeToAddToTestableSlots == (edgeCheckCounter + NUM_CUBES_XYZ_MINUS_ONE)) edgeCheck = 2;
        }
        // Case 1 is the low-x edge, case 2 the high-x edge, and case 3 an inner slot.
        switch (edgeCheck) {
            case 1: AddToTestableSlotsIfOpen(cubeToAddToTestableSlots + 1); break;
            case 2: AddToTestableSlotsIfOpen(cubeToAddToTestableSlots - 1); break;
            case 3: AddToTestableSlotsIfOpen(cubeToAddToTestableSlots + 1); AddToTestableSlotsIfOpen(cubeToAddToTestableSlots - 1); break;
        }

        //add cube above it to testable slot, if it's not on the top edge border
        edgeCheckCounter = 0; edgeCheck = 3;
        int xValCheck = 0;
        // The counter visits the y=0 rows of each slice (0–5, then 36–41, 72–77 and so on) by
        // stepping 1 six times and then jumping 30. A match means y=0, and a match at counter + 30
        // means y=5.
        while (cubeToAddToTestableSlots >= edgeCheckCounter) {
            if (cubeToAddToTestableSlots == edgeCheckCounter) edgeCheck = 1;
            if (cubeToAddToTestableSlots == (edgeCheckCounter + NUM_ROWS_TIMES_FIVE)) edgeCheck = 2;
            xValCheck++;
            edgeCheckCounter = edgeCheckCounter + 1;
            if (xValCheck > NUM_CUBES_XYZ_MINUS_ONE) {
                edgeCheckCounter = edgeCheckCounter + NUM_ROWS_TIMES_FIVE;
                xValCheck = 0;
            }
        }
        // Same three cases for y, stepping one row (6 slots) up or down.
        switch (edgeCheck) {
            case 1: AddToTestableSlotsIfOpen(cubeToAddToTestableSlots + NUM_CUBES_XYZ); break;
            case 2: AddToTestableSlotsIfOpen(cubeToAddToTestableSlots - NUM_CUBES_XYZ); break;
            case 3: AddToTestableSlotsIfOpen(cubeToAddToTestableSlots + NUM_CUBES_XYZ); AddToTestableSlotsIfOpen(cubeToAddToTestableSlots - NUM_CUBES_XYZ); break;
        }

        //add cube in front of it to testable slot, if it's not on the first or last slice
        edgeCheck = 3;
        // Slots below 36 are in the first z slice and slots from 180 up are in the last, so only
        // one z neighbour exists for those.
        if (cubeToAddToTestableSlots < NUM_ROWS_SQUARED) edgeCheck = 1;
        if (cubeToAddToTestableSlots >= NUM_SPAWNED_CUBES_MINUS_NUM_ROWS_SQUARED) edgeCheck = 2;
        switch (edgeCheck) {
            case 1: AddToTestableSlotsIfOpen(cubeToAddToTestableSlots + NUM_ROWS_SQUARED); break;
            case 2: AddToTestableSlotsIfOpen(cubeToAddToTestableSlots - NUM_ROWS_SQUARED); break;
            case 3: AddToTestableSlotsIfOpen(cubeToAddToTestableSlots + NUM_ROWS_SQUARED); AddToTestableSlotsIfOpen(cubeToAddToTestableSlots - NUM_ROWS_SQUARED); break;
        }

        int testVal;
        // The filled slot is taken out of the frontier here; the setups rely on this to empty the
        // list once every slot is filled.
        for (int y = 0; y < testableSlotsList.Count; y++) {
            testVal = (int)testableSlotsList[y];
            if (testVal == cubeToAddToTestableSlots) {
                //remove used slot from testable slots list
                testableSlotsList.RemoveAt(y);
            }
        }
    }

    /// <summary>
    /// Checks and marks in one step, so a slot is queued at most once however many filled
    /// neighbours it has.
    /// </summary>
    private void AddToTestableSlotsIfOpen(int slotToTest) {
        if (!alreadyUsedSlotsTrackingArray[slotToTest]) {
            testableSlotsList.Add(slotToTest);
            alreadyUsedSlotsTrackingArray[slotToTest] = true; //mark it as already used
        }
    }

    /// <summary>
    /// Sets Off at once so Update stops running play or end-state handlers during the wait.
    /// </summary>
    public void StartWaitBeforeSplashScreenOn() {
        GameState = gameStates.Off;
        StartCoroutine("WaitBeforeSplashScreenOn");
    }

    private IEnumerator WaitBeforeSplashScreenOn() {
        yield return new WaitForSeconds(TIME_TO_WAIT_BEFORE_SPLASH_SCREEN_ON);

        // Both HUD turn-off methods run, so the timer texts, the cleared-cube texts and both
        // buttons are hidden before the splash screen appears.
        GameState = gameStates.Off;
        TurnOffGameHUD_PuzzleAndCubeAttackModes();
        TurnOffGameHUD_OneMinuteMode();

        SplashScreen.Instance.TurnOn();
        SoundManager.Instance.PlaySplashScreenBgMusic();
    }

    /// <summary>
    /// One Minute mode writes to its own remaining-time text, which the lines below use; Puzzle and
    /// Cube Attack write to the current play-time text.
    /// </summary>
    private void UpdateTimeDisplay_PuzzleAndCubeAttackMode() { CurrentPlayTimeTextMesh.text = FormatTimePlayed(playtimeTimer); }
    private void UpdateTimeDisplay_OneMinuteMode() { TimeRemainingTextMesh.text = FormatTimePlayed(playtimeTimer); }

    /// <summary>
    /// Reads the first touch if any and otherwise the mouse; a new press selects, and dragging or
    /// holding turns the camera. Only the three Play states respond.
    /// </summary>
    private void HandleInput() {
        if (GameState != gameStates.Paused) {
            if (GameState == gameStates.PuzzleMode_Play || GameState == gameStates.CubeAttackMode_Play || GameState == gameStates.OneMinuteMode_Play) {
                // Only the first touch is read. Selection needs a single tap at Began, and
                // movement turns the camera.
                if (Input.touchCount > 0) {
                    touch = Input.GetTouch(0);
                    if (touch.phase == TouchPhase.Began) {
                        if (touch.tapCount == 1) ProcessSelectionInput(touch.position);
                    } else if (touch.phase == TouchPhase.Moved) {
                        //if touch moves, allow player to move camera around cube
                        ProcessRotationInput(touch.deltaPosition.x, touch.deltaPosition.y);
                    }
                }
                else { //IF PLATFORM IS BEING RUN THROUGH WITH MOUSE
                    // Mouse fallback for when there are no touches: a press selects, and while the
                    // button is held the per-frame delta from Update turns the camera.
                    if (Input.GetMouseButtonDown(0)) {
                        ProcessSelectionInput(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                    }
                    if (Input.GetMouseButton(0)) {
                        ProcessRotationInput(mouseDeltaX, mouseDeltaY);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Casts a ray from the main camera through the screen point and selects the first Cube hit
    /// within 100 units; hits on objects without a Cube component are ignored.
    /// </summary>
    private void ProcessSelectionInput(Vector2 position) {
        //process selection
        ray = Camera.main.ScreenPointToRay(position);

        if (Physics.Raycast(ray, out hit, 100.0f)) {
            currentCubeObject = hit.collider.gameObject;
            if (currentCubeObject != null) {
                currentCube = currentCubeObject.GetComponent("Cube") as Cube;
                if (currentCube != null) { currentCube.Select(); }
            }
        }
    }

    private void ProcessRotationInput(float deltaX, float deltaY) {
        // Drag is halved and swapped between axes: vertical drag pitches around local X and
        // horizontal drag yaws around local Y. A 10-pixel drag to the right yaws 5°.
        currentRotAmtX = deltaY / CURRENT_ROT_AMT_DIVISION_FACTOR;
        currentRotAmtY = deltaX / CURRENT_ROT_AMT_DIVISION_FACTOR;

        CameraRoot.Instance.transform.Rotate(-currentRotAmtX, 0.0f, 0.0f, Space.Self);
        CameraRoot.Instance.transform.Rotate(0.0f, currentRotAmtY, 0.0f, Space.Self);
    }

    /// <summary>
    /// Spawns a random particle prefab at a random point in the ±4 box and plays a bang, each time
    /// timer passes the scheduled pop time.
    /// </summary>
    private void DoGameEndPops() {
        timer += Time.deltaTime;

        if (timer > gameEndNextPopTime) {
            popSpawnX = UnityEngine.Random.Range(GAME_END_POP_SPAWN_LOC_MIN, GAME_END_POP_SPAWN_LOC_MAX);
            popSpawnY = UnityEngine.Random.Range(GAME_END_POP_SPAWN_LOC_MIN, GAME_END_POP_SPAWN_LOC_MAX);
            popSpawnZ = UnityEngine.Random.Range(GAME_END_POP_SPAWN_LOC_MIN, GAME_END_POP_SPAWN_LOC_MAX);

            // The particle prefab is picked at random from all 54 types, independent of which
            // cubes were matched.
            Instantiate(Instance.Particles[(int)(UnityEngine.Random.value * NUM_BASE_CUBES)], new Vector3(popSpawnX, popSpawnY, popSpawnZ), Quaternion.identity);

            SoundManager.Instance.PlayRandomFireworksBang();

            // Pops come every 0.05–0.2 s after the first, measured on the same timer.
            gameEndNextPopTime = timer + UnityEngine.Random.Range(GAME_END_POP_NEXT_POP_TIME_MIN, GAME_END_POP_NEXT_POP_TIME_MAX);
        }
    }

    /// <summary>
    /// Formats seconds as MM:SS:CC (centiseconds): 83.25 gives "01:23:25". From two hours up it
    /// returns "Hour+".
    /// </summary>
    private string FormatTimePlayed(float timeToFormat) {
        timePlayedString = string.Empty;

        //Calculate play time stats
        timePlayed_Hours = (int)(timeToFormat / 3600);
        if (timePlayed_Hours > 1) {
            timePlayedString = "Hour+";
        } else {
            playedTimerMinusTimePlayedHoursInSeconds = timeToFormat - (timePlayed_Hours * 3600);
            timePlayed_Minutes = (int)(playedTimerMinusTimePlayedHoursInSeconds / 60);
            timePlayed_Seconds = (int)(playedTimerMinusTimePlayedHoursInSeconds - (timePlayed_Minutes * 60));
            // Centiseconds come from the fraction of the input, truncated, so 45.999 gives 99.
            timePlayed_SubSeconds = (int)((timeToFormat - (int)timeToFormat) * 100.0f);

            //Format timePlayedString
            if (timePlayed_Minutes < 10.0f) { timePlayedString += "0"; }
            // Each part is zero-padded to two digits before its separator is added.
            timePlayedString = timePlayedString + timePlayed_Minutes.ToString() + ":";

            if (timePlayed_Seconds < 10.0f) { timePlayedString += "0"; }
            timePlayedString = timePlayedString + timePlayed_Seconds.ToString() + ":";

            if (timePlayed_SubSeconds < 10.0f) { timePlayedString += "0"; }
            timePlayedString += timePlayed_SubSeconds.ToString();
        }

        return timePlayedString;
    }

    /// <summary>
    /// Builds a URL-encoded phrase, with %20 for each space. A live time of 83.25 s gives
    /// "%201%20Minute%20and%2023.25%20Seconds". The record variant picks the Puzzle or Cube Attack
    /// record from GameState.
    /// </summary>
    public string ReturnFormattedPlayTimeForTwitter(bool returnRecordPlayTime) {
        //THIS IS VERY SIMILAR TO FORMATTING CODE ABOVE, BUT THERE'S NO WAY TO HAVE THE FUNCTION MODIFY THE TIMEPLAYEDSTRING EASILY

        //Calculate play time stats
        string stringToReturn = string.Empty;

        // With the record flag set, hours come from the record of the mode that has just ended.
        if (returnRecordPlayTime) {
            switch (GameState) {
                case gameStates.PuzzleMode_Won:
                    timePlayed_Hours = (int)(RecordPuzzleModePlayTime / 3600);
                    break;
                case gameStates.CubeAttackMode_Ended:
                    timePlayed_Hours = (int)(RecordCubeAttackModePlayTime / 3600);
                    break;
            }
        } else {
            timePlayed_Hours = (int)(playtimeTimer / 3600);
        }

        // From two hours up, the whole phrase is "Hour%20Plus".
        if (timePlayed_Hours > 1) {
            stringToReturn = "Hour%20Plus";
        } else {
            if (returnRecordPlayTime) {

                switch (GameState) {
                    case gameStates.PuzzleMode_Won:
                        playedTimerMinusTimePlayedHoursInSeconds = RecordPuzzleModePlayTime - (timePlayed_Hours * 3600);
                        timePlayed_SubSeconds = (int)((RecordPuzzleModePlayTime - (int)RecordPuzzleModePlayTime) * 100.0f);
                        break;
                    case gameStates.CubeAttackMode_Ended:
                        playedTimerMinusTimePlayedHoursInSeconds = RecordCubeAttackModePlayTime - (timePlayed_Hours * 3600);
                        timePlayed_SubSeconds = (int)((RecordCubeAttackModePlayTime - (int)RecordCubeAttackModePlayTime) * 100.0f);
                        break;
                }

                timePlayed_Minutes = (int)(playedTimerMinusTimePlayedHoursInSeconds / 60);
                timePlayed_Seconds = (int)(playedTimerMinusTimePlayedHoursInSeconds - (timePlayed_Minutes * 60));
            } else {
                playedTimerMinusTimePlayedHoursInSeconds = playtimeTimer - (timePlayed_Hours * 3600);
                timePlayed_Minutes = (int)(playedTimerMinusTimePlayedHoursInSeconds / 60);
                timePlayed_Seconds = (int)(playedTimerMinusTimePlayedHoursInSeconds - (timePlayed_Minutes * 60));
                timePlayed_SubSeconds = (int)((playtimeTimer - (int)playtimeTimer) * 100.0f);
            }
            
            // The minutes clause and its "and" appear only when at least one minute has passed;
            // exactly one minute uses the singular form.
            if (timePlayed_Minutes > 0.0f) {
                if (timePlayed_Minutes == 1.0f) { stringToReturn = stringToReturn + "%20" + timePlayed_Minutes.ToString() + "%20Minute"; }
                else { stringToReturn = stringToReturn + "%20" + timePlayed_Minutes.ToString() + "%20Minutes"; }

                stringToReturn += "%20and";
            }
            // Zero whole seconds is written as "0.", so 60.05 s gives "…and%200.05%20Seconds".
            if (timePlayed_Seconds > 0.0f) {
                stringToReturn = stringToReturn + "%20" + timePlayed_Seconds.ToString() + ".";
            }
            else { stringToReturn += "%200."; }

            // Centiseconds are padded to two digits, so 0.05 prints as "05", not "5".
            if (timePlayed_SubSeconds < 10.0f) { stringToReturn += "0"; }
            stringToReturn += timePlayed_SubSeconds.ToString();

            stringToReturn += "%20Seconds";
        }

        return stringToReturn;
    }

    private string ReturnFormattedScore(float scoreToFormat) {
        //format the score readout so it always shows 8 digits, always showing a 0 before all significant digits to mimic a mechanical, flipping style machine
        stringToReturn = string.Empty;
        // 1230 passes the first four tests, giving four zeros and then "1230" for "00001230"; 0
        // gives seven zeros and "0".
        if (scoreToFormat < 10000000.0f) stringToReturn += "0";
        if (scoreToFormat < 1000000.0f) stringToReturn += "0";
        if (scoreToFormat < 100000.0f) stringToReturn += "0";
        if (scoreToFormat < 10000.0f) stringToReturn += "0";
        if (scoreToFormat < 1000.0f) stringToReturn += "0";
        if (scoreToFormat < 100.0f) stringToReturn += "0";
        if (scoreToFormat < 10.0f) stringToReturn += "0";
        stringToReturn += scoreToFormat.ToString("F0");

        return stringToReturn;
    }

    /// <summary>
    /// Zeroes the play clock, score and multiplier and writes all three to their displays.
    /// </summary>
    private void ResetCurrentScoreAndMultiplierAndPlaytime() {
        playtimeTimer = 0.0f;
        CurrentPlayTimeTextMesh.text = FormatTimePlayed(playtimeTimer);

        CurrentScore = 0.0f;
        CurrentScoreTextMesh.text = ReturnFormattedScore(CurrentScore);

        currentMultiplier = 1.0f;
        CurrentMultiplierTextMesh.text = currentMultiplier.ToString();
    }

    /// <summary>
    /// The timer, score and multiplier texts appear only when ShowTimers is on; the buttons are
    /// turned on either way.
    /// </summary>
    public void TurnOnGameHUD_PuzzleAndCubeAttackModes() {
        if (ShowTimers) {
            RecordPlayTimeLabelTextMesh.gameObject.SetActive(true);
            RecordPlayTimeTextMesh.gameObject.SetActive(true);
            CurrentPlayTimeLabelTextMesh.gameObject.SetActive(true);
            CurrentPlayTimeTextMesh.gameObject.SetActive(true);
            RecordScoreLabelTextMesh.gameObject.SetActive(true);
            RecordScoreTextMesh.gameObject.SetActive(true);
            CurrentScoreLabelTextMesh.gameObject.SetActive(true);
            CurrentScoreTextMesh.gameObject.SetActive(true);
            CurrentMultiplierLabelTextMesh.gameObject.SetActive(true);
            CurrentMultiplierTextMesh.gameObject.SetActive(true);
            CurrentMultiplierXTextMesh.gameObject.SetActive(true);
        }
        TurnOnAndResizePauseAndResetCameraButtons();
    }

    /// <summary>
    /// One Minute mode always shows its remaining time and cleared counts, whatever ShowTimers is
    /// set to.
    /// </summary>
    public void TurnOnGameHUD_OneMinuteMode() {
        TimeRemainingLabelTextMesh.gameObject.SetActive(true);
        TimeRemainingTextMesh.gameObject.SetActive(true);
        RecordClearedCubesLabelTextMesh.gameObject.SetActive(true);
        RecordClearedCubesTextMesh.gameObject.SetActive(true);
        CurrentClearedCubesLabelTextMesh.gameObject.SetActive(true);
        CurrentClearedCubesTextMesh.gameObject.SetActive(true);

        TurnOnAndResizePauseAndResetCameraButtons();
    }

    private void TurnOnAndResizePauseAndResetCameraButtons() {
        PauseButtonGUITexture.gameObject.SetActive(true);
        ResetCameraButtonGUITexture.gameObject.SetActive(true);

        // Sizes are scaled from their 1280x800 pixel sizes: at 640x400 the pause button becomes
        // 32.5x39.
        float newWidthPause = PAUSE_BUTTON_GUITEXTURE_MAX_WIDTH * Instance.ScreenRatioX;
        float newHeightPause = PAUSE_BUTTON_GUITEXTURE_MAX_HEIGHT * Instance.ScreenRatioY;
        // A negative half-size offset centres each button's inset on its anchor position.
        float newXPositionPause = -(newWidthPause / 2.0f);
        float newYPositionPause = -(newHeightPause / 2.0f);
        PauseButtonGUITexture.pixelInset = new Rect(newXPositionPause, newYPositionPause, newWidthPause, newHeightPause);

        float newWidthResetCam = RESET_CAMERA_BUTTON_GUITEXTURE_MAX_WIDTH * Instance.ScreenRatioX;
        float newHeightResetCam = RESET_CAMERA_BUTTON_GUITEXTURE_MAX_HEIGHT * Instance.ScreenRatioY;
        float newXPositionResetCam = -(newWidthResetCam / 2.0f);
        float newYPositionResetCam = -(newHeightResetCam / 2.0f);
        ResetCameraButtonGUITexture.pixelInset = new Rect(newXPositionResetCam, newYPositionResetCam, newWidthResetCam, newHeightResetCam);
    }

    /// <summary>
    /// Hides the timer, score and multiplier texts, the pause button and the reset-camera button.
    /// </summary>
    public void TurnOffGameHUD_PuzzleAndCubeAttackModes() {
        RecordPlayTimeLabelTextMesh.gameObject.SetActive(false);
        RecordPlayTimeTextMesh.gameObject.SetActive(false);
        CurrentPlayTimeLabelTextMesh.gameObject.SetActive(false);
        CurrentPlayTimeTextMesh.gameObject.SetActive(false);
        RecordScoreLabelTextMesh.gameObject.SetActive(false);
        RecordScoreTextMesh.gameObject.SetActive(false);
        CurrentScoreLabelTextMesh.gameObject.SetActive(false);
        CurrentScoreTextMesh.gameObject.SetActive(false);
        CurrentMultiplierLabelTextMesh.gameObject.SetActive(false);
        CurrentMultiplierTextMesh.gameObject.SetActive(false);
        CurrentMultiplierXTextMesh.gameObject.SetActive(false);

        PauseButtonGUITexture.gameObject.SetActive(false);
        ResetCameraButtonGUITexture.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the One Minute texts and the reset-camera button; the pause button is left as it is.
    /// </summary>
    public void TurnOffGameHUD_OneMinuteMode() {
        TimeRemainingLabelTextMesh.gameObject.SetActive(false);
        TimeRemainingTextMesh.gameObject.SetActive(false);
        RecordClearedCubesLabelTextMesh.gameObject.SetActive(false);
        RecordClearedCubesTextMesh.gameObject.SetActive(false);
        CurrentClearedCubesLabelTextMesh.gameObject.SetActive(false);
        CurrentClearedCubesTextMesh.gameObject.SetActive(false);

        ResetCameraButtonGUITexture.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the same texts as TurnOffGameHUD_PuzzleAndCubeAttackModes but leaves both buttons
    /// visible.
    /// </summary>
    public void TurnOffTimers() {
        RecordPlayTimeLabelTextMesh.gameObject.SetActive(false);
        RecordPlayTimeTextMesh.gameObject.SetActive(false);
        CurrentPlayTimeLabelTextMesh.gameObject.SetActive(false);
        CurrentPlayTimeTextMesh.gameObject.SetActive(false);
        RecordScoreLabelTextMesh.gameObject.SetActive(false);
        RecordScoreTextMesh.gameObject.SetActive(false);
        CurrentScoreLabelTextMesh.gameObject.SetActive(false);
        CurrentScoreTextMesh.gameObject.SetActive(false);
        CurrentMultiplierLabelTextMesh.gameObject.SetActive(false);
        CurrentMultiplierTextMesh.gameObject.SetActive(false);
        CurrentMultiplierXTextMesh.gameObject.SetActive(false);
    }

    /// <summary>
    /// Flips the flag and stores it as 0/1 under the key Awake reads, so the choice survives
    /// restarts.
    /// </summary>
    public void ToggleShowTutorial() {
        if (ShowTutorial) { ShowTutorial = false; PlayerPrefs.SetInt("ShowTutorial", 0); }
        else if (!ShowTutorial) { ShowTutorial = true; PlayerPrefs.SetInt("ShowTutorial", 1); }
    }

    public void ToggleShowTimers() {
        // Turning timers back on shows the Puzzle/Cube Attack HUD unless a One Minute game is
        // running, since that mode has no timer texts to show.
        if (ShowTimers) { ShowTimers = false; PlayerPrefs.SetInt("ShowTimers", 0); TurnOffTimers(); }
        else if (!ShowTimers) { ShowTimers = true; PlayerPrefs.SetInt("ShowTimers", 1); if(PausedGameState != gameStates.OneMinuteMode_Play) TurnOnGameHUD_PuzzleAndCubeAttackModes(); }
    }

    public void ToggleShowWeldelinCompanyMsgs() {
        if (ShowWeldelinCompanyMsgs) { ShowWeldelinCompanyMsgs = false; PlayerPrefs.SetInt("ShowWeldelinCompanyMsgs", 0); }
        else if (!ShowWeldelinCompanyMsgs) { ShowWeldelinCompanyMsgs = true; PlayerPrefs.SetInt("ShowWeldelinCompanyMsgs", 1); }
    }

    private void RecordRecordPuzzleModePlayTime() {
        RecordPuzzleModePlayTime = playtimeTimer;
        // The Puzzle time record is stored under the key "RecordPlayTime", which is also the key
        // Awake reads.
        PlayerPrefs.SetFloat("RecordPlayTime", RecordPuzzleModePlayTime);
        RecordPlayTimeTextMesh.text = FormatTimePlayed(RecordPuzzleModePlayTime);
    }

    private void RecordRecordPuzzleModeScore() {
        RecordPuzzleModeScore = CurrentScore;
        PlayerPrefs.SetFloat("RecordPuzzleModeScore", RecordPuzzleModeScore);
        RecordScoreTextMesh.text = ReturnFormattedScore(RecordPuzzleModeScore);
    }

    /// <summary>
    /// Stores the new longest Cube Attack run and shows it in the shared record time text.
    /// </summary>
    private void RecordRecordCubeAttackModePlayTime() {
        RecordCubeAttackModePlayTime = playtimeTimer;
        PlayerPrefs.SetFloat("RecordCubeAttackModePlayTime", RecordCubeAttackModePlayTime);
        RecordPlayTimeTextMesh.text = FormatTimePlayed(RecordCubeAttackModePlayTime);
    }

    private void RecordRecordCubeAttackModeScore() {
        RecordCubeAttackModeScore = CurrentScore;
        PlayerPrefs.SetFloat("RecordCubeAttackModeScore", RecordCubeAttackModeScore);
        RecordScoreTextMesh.text = ReturnFormattedScore(RecordCubeAttackModeScore);
    }

    /// <summary>
    /// Stores the new cleared-cube best as an int and refreshes its display.
    /// </summary>
    private void RecordRecordOneMinuteModeClearedCubes() {
        RecordOneMinuteModeClearedCubes = NumClearedCubes;
        PlayerPrefs.SetInt("RecordOneMinuteModeClearedCubes", RecordOneMinuteModeClearedCubes);
        RecordClearedCubesTextMesh.text = RecordOneMinuteModeClearedCubes.ToString();
    }

    private void AchievementAchieved(achievements achievement) {
        switch (achievement) {
            case achievements.FlippedScore:
                break;
        }
    }

    //CHEATS
    
    private void Cheat_AutoWinPuzzleModeGame() {
        //for testing purposes
        if (WinGameAutomatically) {
            // ClearGame deletes every cube and zeroes NumCubesLeft, so the win check in
            // PuzzleMode_Play fires in the same frame; the flag is cleared so this runs only once.
            ClearGame();
            NumCubesLeft = 0;
            WinGameAutomatically = false;
        }
    }

}
