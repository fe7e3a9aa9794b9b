/*
 * An AI car drives toward a target transform each frame. Its speed is the player's speed adjusted
 * by the game manager's wrong and correct answer counts, and it switches lanes on its own path
 * component while it shares the player's lane within 12 units. Update runs spacing, lanes,
 * waypoints, steering and movement in that order, and CheckLanes depends on the distance
 * CheckSpacing has just computed. Steering input builds up when the path reaches a node whose next
 * node has a different yaw, and it turns the front wheel and chassis transforms and toggles drift
 * particle emission.
 */
using UnityEngine;

public class AutonomousController : MonoBehaviour
{
    public Transform[] m_taFrontWheels;
    public Transform[] m_taDriftParticles;
    public Transform m_tObjectMoveTowards;
	public Transform m_tCarChass;
    public float m_fSpeed;
    public float m_fSteeringInput;
    public bool m_bCanSteer;
	public bool m_bIsFirst;

    private PathFollowController m_cFollowPath;
	private PathFollowController m_cPlayerPath;
	private GameManagerScript m_cGameManager;

	private Vector3 m_v3DirToTarget = Vector3.zero;
	private float m_fMaxSpeed = 1.0f;
	private float m_fMinSpeed = 0.1f;
	private float m_fTopSpeed = 0.5f;
	private float m_fTurnSpeed = 7.0f;
	private float m_fAccleration = 100.0f;
	private float m_fSpeedMult = 0.07f;
	private Transform m_tCurrNode;
	private Transform m_tNewCurrNode;
	private Transform m_tNewNextNode;
	private GameObject m_tPlayerCar;
	private float m_fAngle;
	private float m_fDistance;
	private float m_fNodeRotation;
	private float m_fPlayerSpeed;
	private bool m_bChangeLanes;
	private bool m_bChangedLanes;
	private bool m_bSameLanes;

	void Awake ()
	{
		m_cFollowPath = gameObject.GetComponent<PathFollowController>();
		m_cGameManager = GameManagerScript.Instance;
	}

	void Start()
	{
		// The particle objects are switched on once here with emission off, and from then on only
		// emission is toggled.
		m_taDriftParticles[0].gameObject.SetActive(true);
		m_taDriftParticles[1].gameObject.SetActive(true);
		m_taDriftParticles[0].particleSystem.enableEmission = false;
		m_taDriftParticles[1].particleSystem.enableEmission = false;

		m_tPlayerCar = GameObject.FindGameObjectWithTag("Player");
		m_cPlayerPath = m_tPlayerCar.GetComponent<PathFollowController>();
	}

    void Update ()
    {
		CheckSpacing();
		CheckLanes();
		CheckWayPoints();
		GetSteering();
		Movement();

		// This runs after GetSteering, which may have turned emission on this frame, so pausing or
		// stopping the race turns it back off.
		if (!m_bCanSteer || m_cGameManager.m_bGamePaused || m_cGameManager.m_bStopRace)
		{
			m_taDriftParticles[0].particleSystem.enableEmission = false;
			m_taDriftParticles[1].particleSystem.enableEmission = false;
		}
    }

	void CheckLanes()
	{
		if (m_cPlayerPath.m_nLaneChoice == m_cFollowPath.m_nLaneChoice)
		{
			m_bSameLanes = true;
		}
		else
		{
			m_bSameLanes = false;
		}

		// The flip in LineSelection makes the lanes differ next frame. This repeats only if the
		// player then moves into the new lane while still within 12 units.
		if (m_bSameLanes && m_fDistance < 12.0f)
		{
			m_bChangeLanes = true;
			LineSelection();
		}
	}

    void CheckSpacing()
	{
		// The vector runs from the player to this car. An angle above 90 degrees to this car's
		// forward means the player is ahead. Within 10 units the flag is set to match, and beyond
		// 10 units it keeps its last value.
		m_v3DirToTarget = transform.position - m_tPlayerCar.transform.position;
		m_fAngle = Vector3.Angle(transform.forward, m_v3DirToTarget);
		m_fDistance = m_v3DirToTarget.magnitude;
		m_fAngle = Mathf.Abs(m_fAngle);

		if (m_fAngle > 90 && m_fDistance < 10)
		{
			m_bIsFirst = true;
		}
		else if (m_fAngle < 90 && m_fDistance < 10)
		{
			m_bIsFirst = false;
		}  

		// Each wrong answer adds 0.0125 and each right one subtracts 0.01. For example, 4 wrong
		// and 2 right gives player speed + 0.03. Movement applies it per 60th of a second.
		m_fSpeed = m_tPlayerCar.GetComponent<PlayerInputController>().m_fSpeed + ((m_cGameManager.m_nNumOfWrong * 1.25f * 0.01f) - (m_cGameManager.m_nNumOfCorrect * 0.01f));
	}

	void CheckWayPoints()
	{	
		m_tNewCurrNode = m_cFollowPath.GetCurrentNode();
		m_tNewNextNode = m_cFollowPath.GetNextNode();
		m_fNodeRotation = 0.0f;

		// Steering input changes only on the frame the current node changes.
		// Mathf.DeltaAngle(next, curr) is curr minus next, wrapped. For example, with curr 90 and
		// next 60 it is 30, which is positive, so input drops by turnSpeed times deltaTime (7 ×
		// 0.016 ≈ 0.112).
		if (m_tNewCurrNode != m_tCurrNode)
		{
			m_fNodeRotation = Mathf.DeltaAngle(m_tNewNextNode.localEulerAngles.y, m_tNewCurrNode.localEulerAngles.y);
			
			if (m_fNodeRotation != 0)
			{
				m_bCanSteer = true;
				
				if (m_fNodeRotation > 0)
				{
					m_fSteeringInput += -m_fTurnSpeed * Time.deltaTime;
				}
				else
				{
					m_fSteeringInput += m_fTurnSpeed * Time.deltaTime;
				}
			}
			else 
			{
				m_bCanSteer = false;
			}
			m_tCurrNode = m_tNewCurrNode;
		}
	}

    /// <summary>
    /// While steering, each frame rotates the wheels by the input in degrees and the chassis by
    /// twice that. The limit is a quaternion y of ±0.3, about ±35 degrees of yaw.
    /// </summary>
    void GetSteering()
    {
        if(m_bCanSteer)
        {
            if (m_fSteeringInput > 0)
            {
                m_taDriftParticles[0].particleSystem.enableEmission = true;
                m_taDriftParticles[1].particleSystem.enableEmission = true;

                if (m_taFrontWheels[0].localRotation.y < 0.3f)
                {
                    m_taFrontWheels[0].Rotate(0, m_fSteeringInput, 0);
                    m_taFrontWheels[1].Rotate(0, m_fSteeringInput, 0);
                }
                if (m_tCarChass.localRotation.y < 0.3f)
                {
		            m_tCarChass.Rotate(0, m_fSteeringInput*2.0f, 0);
                }
            }
            else if (m_fSteeringInput < 0)
            {
                m_taDriftParticles[0].particleSystem.enableEmission = true;
                m_taDriftParticles[1].particleSystem.enableEmission = true;

                if (m_taFrontWheels[0].localRotation.y > -0.3f)
                {
                    m_taFrontWheels[0].Rotate(0, m_fSteeringInput, 0);
                    m_taFrontWheels[1].Rotate(0, m_fSteeringInput, 0);
                }
                if (m_tCarChass.localRotation.y > -0.3f)
                {
	                m_tCarChass.Rotate(0, m_fSteeringInput*2.0f, 0);
                }
            }
        }
		else
		{
            // Clearing the input here means the next node change starts building steering from
            // zero again.
            m_fSteeringInput = 0f;
			m_taDriftParticles[0].DetachChildren();
			m_taDriftParticles[1].DetachChildren();

            m_taDriftParticles[0].particleSystem.enableEmission = false;
			m_taDriftParticles[1].particleSystem.enableEmission = false;	

            // While not steering, wheels and chassis ease back toward centre by one degree per
            // frame, until within about a degree of it.
            if (m_taFrontWheels[0].localRotation.y > 0.01f)
            {
                m_taFrontWheels[0].Rotate(0, -1, 0);
                m_taFrontWheels[1].Rotate(0, -1, 0);
            }
            else if (m_taFrontWheels[0].localRotation.y < -0.01f)
            {
                m_taFrontWheels[0].Rotate(0, 1, 0);
                m_taFrontWheels[1].Rotate(0, 1, 0);
            }

            if (m_tCarChass.localRotation.y > 0.01f)
            {
                m_tCarChass.Rotate(0, -1, 0);
            }
            else if (m_tCarChass.localRotation.y < -0.01f)
            {
                m_tCarChass.Rotate(0, 1, 0);
            }

            // Once the chassis is within the band, its y component is snapped to zero so the
            // one-degree steps stop oscillating around centre.
            if (m_tCarChass.localRotation.y <= 0.01f &&
                m_tCarChass.localRotation.y >= -0.01f && m_fSteeringInput == 0.0f)
            {
                m_tCarChass.localRotation = new Quaternion(m_tCarChass.localRotation.x,
                                                            0, m_tCarChass.localRotation.z,
                                                            m_tCarChass.localRotation.w);
            }
		}
    }

	/// <summary>
	/// Lane 0 becomes 1, and any other lane value becomes 0.
	/// </summary>
	void LineSelection()
	{
		if(m_bChangeLanes)
		{
			if(m_cFollowPath.m_nLaneChoice == 0)
			{
				m_cFollowPath.m_nLaneChoice = 1;
				m_bChangeLanes = false;
			}
			else
			{
				m_cFollowPath.m_nLaneChoice = 0;
				m_bChangeLanes = false;
			}
		}

	}

	void Movement()
	{
        // Clamp01 keeps the slerp fraction at 1 or below. At 60 fps it is 7 × 0.0167 ≈ 0.117 of
        // the remaining turn per frame.
        float fTurnSpeed = Mathf.Clamp01(m_fTurnSpeed*Time.deltaTime);
        transform.rotation = Quaternion.Slerp( transform.rotation, Quaternion.LookRotation(m_tObjectMoveTowards.position - transform.position), fTurnSpeed );
		// Dropping the x and z components keeps only the yaw, so the car never pitches or rolls
		// toward a higher or lower target.
		transform.rotation = new Quaternion(0, transform.rotation.y, 0, transform.rotation.w);
		// m_fSpeed is units per 60th of a second, so 0.5 moves 30 units per second whatever the
		// frame rate.
		transform.position += transform.forward * m_fSpeed * 60 * Time.deltaTime;
		transform.position = new Vector3(transform.position.x, 0.1f, transform.position.z);
	}
}
