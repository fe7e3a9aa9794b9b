/*
 * Keeps one persistent object holding menu selections, the sound and music flags, and the last
 * race's results across scene loads, reached through the static Instance set in Awake. Each frame
 * it switches the attached audio off or on from the music flag and loaded level, and quits on
 * Escape in level 1; GetRaceFinal stores results.
 */
using UnityEngine;

public class PlayerSettingsScript: MonoBehaviour
{	// STATIC Instance OF CLASS, FOR REFERENCING
	public static PlayerSettingsScript Instance;

	//PUBLIC VARIABLES
	public bool 				m_bDayRace		= true;
	public bool					m_bSoundOn		= true;
	public bool					m_bMusicOn		= true;

	public int					m_nGradeSelectionNum;
	public int					m_nTrackSelectionNum;
	public int					m_nPlayerSelectionNum;
	public int					m_nOppSelectionNum;

	//SCORE STUFF
	public int					m_nFinalPosition;
	public string				m_nFinalTime		= string.Empty;
	public float				m_fFinalTimeNum;
	public int					m_nNumOfCorrect;
	public int					m_nStarCount;
	public int					m_nNumOfWrong;
	public int					m_nLastLevelNum;

	private SetupMenuScript		m_cSetUpObject;
	private EndMenuScript		m_cEndMenu;
	
	private bool				m_bDone			= false;
	
	private float[,] 			m_fGameData;
	
	private void Awake()
    {
		// Whichever instance wakes last becomes Instance; DontDestroyOnLoad keeps it alive through
		// scene changes.
		Instance = this;
		DontDestroyOnLoad(this);
    }
	
	private void Start()
    {
		// Stops the device screen from dimming or sleeping during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	private void Update()
	{
		// Level index 9 or higher always silences music, even when m_bMusicOn is true.
		if(Application.loadedLevel >= 9 || !m_bMusicOn)
		{
			audio.enabled = false;
			audio.Stop();
		}
		else if(m_bMusicOn)
		{
			// With playOnAwake set, enabling the AudioSource again starts playback.
			audio.playOnAwake = true;
			audio.enabled = true;
		}
		if(Application.loadedLevel == 1 && Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}
	
	public void GetRaceFinal(int trackNum, int numCorrect, int numWrong, int finalPosition, float finalTimeNumbers, string finalTime)
	{
		// The track number is kept as the last level number.
		m_nLastLevelNum = trackNum;
		m_nNumOfCorrect = numCorrect;
		m_nNumOfWrong = numWrong;
		m_nFinalPosition = finalPosition;
		m_fFinalTimeNum = finalTimeNumbers;
		m_nFinalTime = finalTime;	
	}
}
