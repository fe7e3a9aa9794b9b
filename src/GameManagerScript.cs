using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs the race flow: the countdown, then racing, pausing, the lap count and finishing. It also
/// hands results to the player settings and plays the answer sounds.
/// </summary>
public class GameManagerScript : MonoBehaviour
{
    // Public Variables
    public List<GameObject> m_atPlayerCars = new List<GameObject>();
    public List<GameObject> m_atAICars = new List<GameObject>();
    public static GameManagerScript Instance;
    public InputControllerScript m_cInputController;
    public bool m_bStopRace = true;
    public bool m_bFinalLapBoost = false;
    public bool m_bFinishRace = false;
    public bool m_bGamePaused = false;
    public bool m_bStartSounds = false;
    public float m_fGMTimer;
    public float m_fPlayerSpeed;
    public float m_fFinalTime;
    public int m_nLapCount;
    public int m_nCurrentLap;
    public int m_nPosition;
    public int m_nNumOfCorrect;
    public int m_nNumOfWrong;
    public bool m_bTutorialMode;
    public GameObject m_goPlayerGarage;
    public GameObject m_goAIGarage;
    public GameObject m_goCheckPoint;
    public GameObject m_goNightBox;
    public GameObject m_goDayBox;
    public GameObject m_goPauseMenu;
    public AudioClip m_acCountDown;
    public AudioClip m_acRightAnswer;
    public AudioClip m_acWrongAnswer;
    public AudioClip m_acBoost;
    
    // Private Variables
    private PlayerSettingsScript m_cPSScript;
    private PlayerInputController m_cPlayerMotor;
    private AutonomousController m_cAutonomousController;
    private HUDScript m_cHUDScript;
    
    private GameObject m_goPlayerCar;
    private GameObject m_goAICar;
    private GameObject m_goHUD;
    
    private bool m_bPreRace = false;
    private bool m_bIsFirst = false;
    private bool m_bFirstPass = false;
    private bool m_bStartRace = false;
    private bool m_bSoundsOn = false;
    
    private int m_nLaneChoice;

    //Awake is called when the script instance is being loaded.
    void Awake()
    {
	    // The instance is set first so other scripts' Start can use it.
	    Instance = this;
        m_cPSScript = GameObject.FindGameObjectWithTag("PlayerSettings").GetComponent<PlayerSettingsScript>();
        m_goHUD = GameObject.FindGameObjectWithTag("HUD");
        m_cHUDScript = m_goHUD.GetComponent<HUDScript>();
        int m_nTemp1;
        int m_nTemp2;
        
        // Being lazy here as the numbers are hardcoded
        // Object 4 is the title, Also used because the scene is loaded via numbers in a build
        // First two if statements If-not-title are used to grab user choices for car
        // From the array, 0-14 are user and CPU cars. Grabbing indexes from UI elements
        // The second to last if stement picks a random car for user and cpu if is title to show model. 

        if(Application.loadedLevel != 4) 
        {
	       m_nTemp1 = m_cPSScript.m_nPlayerSelectionNum;
	       m_nTemp2 = m_cPSScript.m_nOppSelectionNum;
        }
        else
        {
	        // On scene 4 both cars are random; Random.Range with ints excludes 15, giving indexes
	        // 0-14 that match the car lists.
	        m_nTemp1 = Random.Range(0,15);
	        m_nTemp2 = Random.Range(0,15);
        }
                
        m_goPlayerCar = m_atPlayerCars[m_nTemp1];
        m_goAICar     = m_atAICars[m_nTemp2];
        
        //Set Cars active
        m_goAICar.SetActive(true);
        m_goPlayerCar.SetActive(true);
        // The chosen cars are unparented before the garages are destroyed, so they survive the
        // Destroy calls below.
        m_goPlayerCar.transform.parent = null;
        m_goAICar.transform.parent = null;
        
        // The lists are cleared because they only referenced garage children that are about to be
        // destroyed.
        m_atPlayerCars = null;
        m_atAICars     = null;
        Destroy(m_goAIGarage);
        Destroy(m_goPlayerGarage);
        
        m_cPlayerMotor = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerInputController>();
        m_cInputController = gameObject.GetComponent<InputControllerScript>();
        m_cAutonomousController = m_goAICar.GetComponent<AutonomousController>();
        
        m_bSoundsOn = m_cPSScript.m_bSoundOn;

    } //End Awake
    
    //Start is called just before any of the Update methods is called the first time.
    void Start()
    {
	    if(m_cPSScript.m_bDayRace)
	    {
		    m_goDayBox.SetActive(true);
	    }
	    else
	    {
		    m_goNightBox.SetActive(true);
	    }
        
        //Disable Checkpoint collider triggers
        m_goCheckPoint.SetActive(false);
        
        //Disbale Scripts at the start of the game
        m_cPlayerMotor.enabled = false;
        // Movement stays disabled until PreRace finishes the countdown and clears m_bStopRace.
        m_cAutonomousController.enabled = false;
        
    } //End Start

    //Update is called once per game loop. Works just like Update in other classes
    void Update()
    {
	    // Use to catch if the race is just starting so countdown will play
	    if(!m_bTutorialMode && !m_bFirstPass)
	    {
		    // This runs once per scene; tutorial mode never enters PreRace, so m_bStopRace stays
		    // true until a resume.
		    m_bStartSounds = true;
		    m_bFirstPass = true;
		    // Used for other aspects of game unrelated to sound
		    m_bPreRace = true;
	    }
	    
	    //Check if game is paused
	    if(m_cInputController.m_bIsPaused && !m_bStopRace)
	    {
		    // Set boolean so game knows to pause all game logic
		    m_bGamePaused = true;
		    // m_bStopRace is set so the Update branch below calls StopRace rather than re-enabling
		    // the cars.
		    m_bStopRace = true;
		    
		    //Show Pause Menu
		    m_goPauseMenu.SetActive(true);
		    
		    //Stop HUD Timer
		    m_cHUDScript.StopTimer();
		    
		    //Diasble Checkpoint Collider 
		    m_goCheckPoint.SetActive(false);
		    
		    //Disable Player & AI Script Components
		    m_cPlayerMotor.enabled = false;
		    m_cAutonomousController.enabled = false;
		    m_goHUD.SetActive(false);
	    }
	    
	    // Starts up game when things are not paused
	    if(m_bPreRace)
		    PreRace();
        
        // Every frame that is not stopped re-enables the cars, checkpoint, HUD and timer, so a
        // resume takes effect on the next frame.
        if(m_bStopRace)
		    StopRace();
        else
        {
	         //Enable the AI Script Component
	        m_cAutonomousController.enabled = true;
	        
	        //Enable the Player Script Component
	        m_cPlayerMotor.enabled = true;
	        
			//Enable the Checkpoint Collider Trigger
	        m_goCheckPoint.SetActive(true);
	        
	        //Enable HUD
	        m_goHUD.SetActive(true);
	        
	        //Start the HUD Timer
	        m_cHUDScript.StartTimer();
        }
        
        if(m_bFinishRace)
            EndRace();
        
        HUDHandle();
        
    } //End Update

    //OnTriggerEnter is called when the Collider other enters the trigger
    void OnTriggerEnter(Collider other)
    {
        // A lap counts only when the player's collider passes; reaching m_nLapCount and crossing
        // again finishes the race.
        if(other.name == "BottomCollider")
        {
            if(m_nCurrentLap < m_nLapCount)
            {
                m_nCurrentLap += 1;
            }
            else
            {
                m_bFinishRace = true;
            }
        }
    } //End On Trigger Enter
    
    //This function is used to end the current match, disable player scripts, set post race win/lose, and handles race results
    void EndRace()
    {
        // The first call records the result once; later calls wait about 3 seconds before loading
        // the next scene.
        if(m_bStopRace == false)
        {
            //Stop HUD Timer
            m_cHUDScript.StopTimer();
	        m_goHUD.SetActive(false);
	        
            m_bStopRace = true;

            //Check Collider
            m_goCheckPoint.SetActive(false);
            
            m_fGMTimer = 0;

            m_bFinishRace = true;

            if(m_cAutonomousController.m_bIsFirst == true)
            {
                m_nPosition = 1;
            }
            else
            {
                m_nPosition = 2;
            }
			
			Debug.Log(Application.loadedLevel);
            // The track index is the scene index minus 9, so race scenes must start at build index
            // 9.
            m_cPSScript.GetRaceFinal(Application.loadedLevel - 9, m_cHUDScript.m_nNumRightAnswers, m_cHUDScript.m_nNumWrongAnswers, m_nPosition, m_cHUDScript.m_fTime, FinalTime(m_cHUDScript.m_fTime)); 
        }
        else
        {
            if(m_fGMTimer <= 3)
            {
                m_fGMTimer += Time.deltaTime;
            }
            else
            {
                if(Application.loadedLevel == 4)
                {
                    Application.LoadLevel(1);
                }
                else
                {
                    Application.LoadLevel(5);
                }

            }
        }
    } //End End Race

    //This function takes the time which is of the form "seconds.milliseconds and parses it down so it is in the form "MM : SS milliseconds"
    string FinalTime(float time)
    {
        int m_nSeconds;
        int m_nMinutes;
        string returnString;
        
        // The fractional part, held below 0.995 so it never rounds up to 1.00, is formatted with
        // F2 and leading zeros are trimmed; for example 75.43 gives "1 : 15 .43".
        float m_nMilliseconds = Mathf.Clamp(time - (int)time, 0, 0.99f);

        //Convert from seconds.milliseconds to Minutes and Seconds
        m_nMinutes = ((int)time / 60);
        m_nSeconds = ((int)time % 60);

        if(m_nSeconds < 10)
        {
            return m_nMinutes + " : " + "0" + m_nSeconds + " " + m_nMilliseconds.ToString("F2").TrimStart(new char[] {'0'});
        }
        else
        {
            return m_nMinutes + " : " + m_nSeconds + " " + m_nMilliseconds.ToString("F2").TrimStart(new char[] {'0'});
        }
    } //End Final Time

    //Handles any method calls toward the HUDScript
    void HUDHandle()
    {
        // Speed is scaled by 100 for display only.
        m_fPlayerSpeed = m_cPlayerMotor.m_fSpeed * 100.0f;
        
        //Update Speedometer
        m_cHUDScript.UpdateSpeedometer(m_fPlayerSpeed);
        
        //Update LapCount
        m_cHUDScript.UpdateLapCount(m_nCurrentLap, m_nLapCount);

        // The else-if means that when both counts change in one frame, only the right-answer sound
        // plays and the wrong count is picked up next frame.
        if(m_nNumOfCorrect != m_cHUDScript.m_nNumRightAnswers)
        {
	        if(m_bSoundsOn && !m_bGamePaused)
	        {
	         	m_goPlayerCar.audio.PlayOneShot(m_acRightAnswer);
	        }
	         m_nNumOfCorrect = m_cHUDScript.m_nNumRightAnswers;
        }
        else if(m_nNumOfWrong != m_cHUDScript.m_nNumWrongAnswers)
        {
	        if(m_bSoundsOn)
	        {
	        	m_goPlayerCar.audio.PlayOneShot(m_acWrongAnswer);
	        }
			m_nNumOfWrong = m_cHUDScript.m_nNumWrongAnswers;
        }
        
        //Update Player & AI Position
        m_cHUDScript.UpdatePosition(m_cAutonomousController.m_bIsFirst);
    }
    
    // Function used to count down using sounds before the AI and player starts moving along the track 
    void PreRace()
    {
	     
	    if(m_bStartSounds && !m_bGamePaused)
	    {
		    if(m_bSoundsOn && !m_bGamePaused)
	        {
	        	m_goPlayerCar.audio.PlayOneShot(m_acCountDown);
	        }
	        //Sets the timer to the length of the countdown sound clip, so that once the clip is done, the game starts the race 
	        m_fGMTimer = m_acCountDown.length;
	        m_bStartSounds = false;
	    }

	    if(m_fGMTimer >= 0)
	    {
		    m_fGMTimer -= Time.deltaTime;
	    }
	    else
	    {
		    // Once m_bStartRace is set it stays true, and PreRace stops running because m_bPreRace
		    // is cleared.
		    m_bStartRace = true;
	    }
	    
		// Start all previous deactivated aspects of the race here
	    if(m_bStartRace)
	    {
		    m_bPreRace  = false;
			m_bStopRace = false;

            //Enable HUD & Timer
            m_goHUD.SetActive(true);
            m_goCheckPoint.SetActive(true);
            m_cHUDScript.StartTimer();
            m_cHUDScript.TurnOnEquationText();
	    }
    } //End Pre-Race

    //Controls the Stop Race phase of the game. All logic handled in here
    void StopRace()
    {
        
        
        if(m_cInputController.m_sHitName == "Resume Button")
        {
            // Scripts stay disabled here; the next Update sees m_bStopRace as false and re-enables
            // them.
            m_bStopRace = false;
            m_bGamePaused = false;
            
            //Disable Player Script Components
            m_cPlayerMotor.enabled = false;
            
            //Disable AI Script Components
            m_cAutonomousController.enabled = false;
            // The hit name is cleared so the resume is not handled twice on later frames.
            m_cInputController.m_sHitName = " ";
	        m_cInputController.m_bIsPaused = false;
	        
            //Disable Pause Memu 
            m_goPauseMenu.SetActive(false);
            
        }
        else if(m_cInputController.m_sHitName == "Restart Button")
        {
            Application.LoadLevel(Application.loadedLevel);
        }
        else if(m_cInputController.m_sHitName == "Exit Button")
        {
            Application.LoadLevel(1);
        }

    } //End StopRace
}
