using UnityEngine;

/// <summary>
/// Shows the drift gauge while the player can steer and the race is running, and reports to the
/// player script whether steering is drifting and whether the needle sits in the boost band.
/// </summary>
public class DriftMeter : MonoBehaviour
{
    // Public Variables
    public GameObject m_goDriftMeter;
    public GameObject m_goDriftNeedle;
    public bool m_bMeterOn = false;
	
	// Private Variables
	private PlayerInputController m_cPlayerMotor;
	private GameManagerScript m_cGameManager;
	private GameObject m_goPlayer;
	private float m_fSteeringValue;
	private float m_fMeterMin = -40f;
	private float m_fMeterMax = 180f;
	private float m_fMeterMult = 255f;
	
	// Awake is called when the script instance is being loaded.
    void Awake()
    {
		// Runs in Awake so the game manager reference exists before Update reads m_bStopRace.
		m_cGameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerScript>();
    }
	
	// Start is called just before any of the Update methods is called the first time.
    void Start()
    {
		//Reference to Player and then the Player's physics script
		m_goPlayer = GameObject.FindGameObjectWithTag("Player");
		m_cPlayerMotor = m_goPlayer.GetComponent<PlayerInputController>();
    }

    // Update is called once per frame
    void Update()
    {
	    // Turn meter on and off based on player's ability to steer
	    if(m_cPlayerMotor.m_bCanSteer && !m_cGameManager.m_bStopRace)
	    {
		    // The meter runs only while the player can steer and the race is not stopped; pausing
		    // sets m_bStopRace, which hides the gauge.
		    m_bMeterOn = true;	
	    }
	    else
	    {
		    m_bMeterOn = false;
	    }
	    
	    // Show meter and move needle based on current bool 
	    if(m_bMeterOn)
	    {
		    m_goDriftMeter.SetActive(true);
		    MoveMeter();
	    }
	    else
	    {
		    m_goDriftMeter.SetActive(false);
	    }
    }
    
    
    // function to move the meter's needle in the GUI
    void MoveMeter()
    {
	    //saving the player's steering value from the player's physics script 
	    m_fSteeringValue = m_cPlayerMotor.m_fSteeringInput;
	    
	    //wanting to see if the player is steering 
	    if(m_fSteeringValue != 0)
	    {
		    //setting the drifting bool to true as the player is steering 
		    m_cPlayerMotor.m_bIsDrifting = true;
		    
		    // if the player isn't steering in the direction they are supposed to be steering in, then change the needle to steer towards that certain position   
		    if(m_fSteeringValue > 0 && !m_cPlayerMotor.m_bCanSteerLeft)
		    {
			    //switching between steering left and right
			    m_fSteeringValue *= -1;
		    }
		  
		    // multiplying the steering value by a constant  
		    float followValue = m_fSteeringValue * m_fMeterMult + 180;
		    
		    // setting a min and max value for the needle rotation so it doesn't reach 90 degrees towards either edge of the meter
		    if(followValue > m_fMeterMax)
		    {
			    // Clamping keeps the needle between -40 and 180 degrees; for example a steering
			    // value of 0.5 gives 0.5 * 255 + 180 = 307.5, which is clamped to 180.
			    followValue = m_fMeterMax;
		    }
		    else if (followValue < m_fMeterMin)
		    {
			    followValue = m_fMeterMin;
		    }

		    // moving the needle based on the steering values
		    m_goDriftNeedle.transform.localEulerAngles = new Vector3(0, followValue, 0);
	    }
	    else
	    {
		    //wanting the needle to go back to the start position since the player is not steering 
		    m_cPlayerMotor.m_bIsDrifting = false;
		    
		    m_goDriftNeedle.transform.localEulerAngles = new Vector3(0, m_fMeterMin, 0);
	    }
	
		//saving the Y position to know if the needle is within the "green" region so that the player gains a boost or not
	    if(m_goDriftNeedle.transform.localRotation.y > .35f && m_goDriftNeedle.transform.localRotation.y < .72f)
	    {
		    // The band test reads the quaternion y component, not the Euler angle; a y component
		    // between 0.35 and 0.72 counts as a good drift.
		    m_cPlayerMotor.m_bIsDriftingGood = true;
	    }
	    else
	    {
		    m_cPlayerMotor.m_bIsDriftingGood = false;
	    }
	    
    }
}
