/*
 * Moves the player car along the racing line without physics. Each frame it turns the car toward a
 * target transform, eases its speed and moves it across a flat plane at a fixed height. Steering
 * input is the tilt value from the input controller on the GameManager object. WayPointRotation
 * asks the path follower whether the approached node begins a turn. If it does, tilt steers the
 * front wheels and chassis; otherwise the car straightens and tilt picks a racing lane, which is
 * pushed to the path follower. A positive m_fTimer starts a boost of about that many seconds,
 * followed by a one-second cool-down.
 */
using UnityEngine;

public class PlayerInputController : MonoBehaviour
{
    public static PlayerInputController Instance;
    public Transform[] m_taFrontWheels;
    public Transform m_tObjectMoveTowards, m_tCarChass;
    public GameObject m_goFlames, m_goBoost;
    private PathFollowController m_cPathFollow;
    private InputControllerScript m_cInputcontroller;
    private GameManagerScript m_cGameManager;

    /// <summary>
    /// Units of speed per second when easing toward m_fCurrSpeed; the boost adds
    /// m_fBoostAcceleration on top of this.
    /// </summary>
    private float m_fAccleration = 0.08f;
    private float m_fBoostAcceleration = 0.3f;

    /// <summary>
    /// Target speed that m_fSpeed eases toward, in the same per-sixtieth-of-a-second units that
    /// Movement uses.
    /// </summary>
    public float m_fCurrSpeed = 0.5f;
    private float m_fTurnSpeed = 5;
    public float m_fSteeringInput, m_fSpeed;
    public bool m_bCanSteer, m_bIsBoosting, m_bIsDrifting, m_bIsDriftingGood, m_bIsFirst;
    public float m_fTimer, m_fTime, m_fTempSecs;
    private Transform m_tLastCurrNode, m_tNewCurrentNode, m_tNewNextNode;
    private Vector3 m_v3DirectionToTarget;
    private float m_fCoolDown;
    private float m_fCarsRotation;
    private float m_fNodeDistance;
    private bool m_bBurningNOS;
    public bool m_bCanSteerLeft;
    public int m_nLaneChoice;

    HUDScript m_cHUDScript;

    void Awake()
    {
        Instance = this;

        m_cPathFollow = gameObject.GetComponent<PathFollowController>();
        m_cGameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerScript>();
        m_cInputcontroller = GameObject.FindGameObjectWithTag("GameManager").GetComponent<InputControllerScript>();
    }

    void Update()
    {

        Movement();

        m_fSteeringInput = m_cInputcontroller.m_fthisTilt;

        // m_bCanSteer was set by WayPointRotation at the end of the previous frame, so a turn
        // detected this frame affects steering from the next frame.
        if (m_bCanSteer)
        {
            Steering();
        }
        else
        {
            StraightenCar();
            // Within Update, a lane is picked only while m_bCanSteer is false, that is, on a
            // straight.
            LineSelection();
        }

        WayPointRotation();
        VerifyBoosting();
    }

    /// <summary>
    /// Tilt below -0.05 picks lane 0 and tilt above 0.05 picks lane 1; inside that dead zone the
    /// previous choice stays. Nothing is changed in tutorial mode.
    /// </summary>
    public void LineSelection()
    {
        if (!m_cGameManager.m_bTutorialMode)
        {
            if (m_fSteeringInput < -0.05f)
            {
                m_nLaneChoice = 0;
            }
            else if (m_fSteeringInput > 0.05f)
            {
                m_nLaneChoice = 1;
            }

            m_cPathFollow.m_nLaneChoice = m_nLaneChoice;
        }
    }

    void Movement()
    {
        // Fraction of the turn applied this frame; for example, 5 × 0.016 s gives 0.08. The clamp
        // keeps it at 1 or less on long frames, so Slerp does not go past the target.
        float updateSpeed = Mathf.Clamp01(m_fTurnSpeed * Time.deltaTime);

        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(m_tObjectMoveTowards.position - transform.position), updateSpeed);
        // Dropping the x and z components leaves a rotation about Y only, so the car stays level
        // even when the target is higher or lower.
        transform.rotation = new Quaternion(0, transform.rotation.y, 0, transform.rotation.w);

        //Faster going into higher speed gear
        if (m_fSpeed <= m_fCurrSpeed)
        {
            m_fSpeed += m_fAccleration * Time.deltaTime;
        }
        else if (m_fSpeed - m_fCurrSpeed >= .01)
        {
            if (!m_bBurningNOS && !m_bIsDriftingGood)
            {
                m_fSpeed -= m_fAccleration * (Time.deltaTime * 0.75f);
            }
            else
            {
                m_fSpeed -= m_fAccleration * (Time.deltaTime * 0.25f);
            }

        }

        // Boost acceleration adds to the easing above, so speed can climb past m_fCurrSpeed up to
        // the 1.25 cap.
        if (m_bIsBoosting)
        {
            m_fSpeed += m_fBoostAcceleration * Time.deltaTime;
        }

        //Clamp the speed
        if (m_fSpeed > 1.25)
        {
            m_fSpeed = 1.25f;
        }

        // Speed is the distance covered in a 60th of a second, scaled by deltaTime, so at the 1.25
        // cap the car covers 75 units per second at any frame rate.
        transform.position += transform.forward * m_fSpeed * 60 * Time.deltaTime;
        // Pinning the height to 0.1 keeps all movement in the XZ plane.
        transform.position = new Vector3(transform.position.x, 0.1f, transform.position.z);

    }

    /// <summary>
    /// Each frame of tilt adds half the tilt, in degrees of yaw, to both front wheels and the
    /// chassis. It stops once the first wheel's quaternion y passes ±0.4, which for pure yaw is
    /// about ±47 degrees.
    /// </summary>
    void Steering()
    {
        if (m_fSteeringInput < 0)
        {
            if(m_taFrontWheels[0].localRotation.y > -0.4f)
            {
                m_taFrontWheels[0].Rotate(0, m_fSteeringInput * 0.5f, 0);
                m_taFrontWheels[1].Rotate(0, m_fSteeringInput * 0.5f, 0);
                m_tCarChass.Rotate(0, m_fSteeringInput * 0.5f, 0);
            }
                     
            
        }
        else if (m_fSteeringInput > 0)
        {
           if(m_taFrontWheels[0].localRotation.y < 0.4f)
            {
                m_taFrontWheels[0].Rotate(0, m_fSteeringInput * 0.5f, 0);
                m_taFrontWheels[1].Rotate(0, m_fSteeringInput * 0.5f, 0);
                m_tCarChass.Rotate(0, m_fSteeringInput * 0.5f, 0);
            }
            
        }
        else if (m_fSteeringInput == 0)
        {
            StraightenCar();
        }

        // With m_bCanSteerLeft set, positive chassis yaw is cleared; otherwise negative yaw is
        // cleared, so the chassis can only turn to one side.
        if (m_bCanSteerLeft)
        {
            if (m_tCarChass.localRotation.y > 0)
            {
                m_tCarChass.localRotation = new Quaternion(m_tCarChass.localRotation.x, 0, m_tCarChass.localRotation.z, m_tCarChass.localRotation.w);
            }
        }
        else if (!m_bCanSteerLeft)
        {
            if (m_tCarChass.localRotation.y < 0)
            {
                m_tCarChass.localRotation = new Quaternion(m_tCarChass.localRotation.x, 0, m_tCarChass.localRotation.z, m_tCarChass.localRotation.w);
            }
        }
    }

    /// <summary>
    /// Turns the wheels and chassis back by one degree per frame until their quaternion y is within
    /// ±0.01. Only the chassis is then snapped to zero yaw, and only when the tilt is exactly zero.
    /// </summary>
    void StraightenCar()
    {
        
        if (m_taFrontWheels[0].localRotation.y > .01f)
        {
            m_taFrontWheels[0].Rotate(0, -1f, 0);
            m_taFrontWheels[1].Rotate(0, -1, 0);
        }
        else if (m_taFrontWheels[0].localRotation.y < -.01f)
        {
            m_taFrontWheels[0].Rotate(0, 1f, 0);
            m_taFrontWheels[1].Rotate(0, 1, 0);
        }

        if(m_tCarChass.localRotation.y > .01f)
        {
            m_tCarChass.Rotate(0, -1, 0);
        }
        else if(m_tCarChass.localRotation.y < -.01f)
        {
            m_tCarChass.Rotate(0, 1, 0);
        }

        if (m_tCarChass.localRotation.y <= .01f && m_tCarChass.localRotation.y >= -.01f && m_fSteeringInput == 0)
        {
            
            m_tCarChass.localRotation = new Quaternion(m_tCarChass.localRotation.x, 0, m_tCarChass.localRotation.z, m_tCarChass.localRotation.w);
        }


    }

    /// <summary>
    /// Boosts while m_fTime has not passed m_fTimer, adding the frame time on each call. For
    /// example, m_fTimer = 2 with m_fTime starting at 0 gives about two seconds of boost, then a
    /// one-second cool-down with both values reset to zero.
    /// </summary>
    void TriggerBoost()
    {
        if (m_fTimer >= m_fTime)
        {
            m_bIsBoosting = true;
            m_goFlames.SetActive(true);
            m_goBoost.SetActive(true);
            m_bBurningNOS = true;
            m_fTime += Time.deltaTime;
        }
        else
        {
            // The flames and boost object stay visible here; VerifyBoosting hides them once the
            // cool-down drops below zero.
            m_bIsBoosting = false;
            m_fCoolDown = 1;
            m_fTimer = 0;
            m_fTime = 0;

        }
    }

    void VerifyBoosting()
    {
        //Actual boost count Down
        if (!m_bIsBoosting && m_fCoolDown > 0)
        {
            m_fCoolDown -= Time.deltaTime;
        }
        else if (!m_bIsBoosting && m_fCoolDown < 0)
        {
            m_goFlames.SetActive(false);
            m_goBoost.SetActive(false);
            m_bBurningNOS = false;
        }

        //Boost is active
        if (m_fTimer > 0)
        {
            
            TriggerBoost();
        }

    }

    /// <summary>
    /// Re-checks steering once per node. When the approached node changes and the car is within 4
    /// units of it, the signed yaw difference to the next node sets m_bCanSteer and
    /// m_bCanSteerLeft.
    /// </summary>
    void WayPointRotation()
    {

        // Both nodes come from the lane the path follower currently tracks, so a lane change
        // switches which line's yaw is compared.
        m_tNewCurrentNode = m_cPathFollow.GetCurrentNode();
        m_tNewNextNode = m_cPathFollow.GetNextNode();
        
        m_fNodeDistance = Vector3.Distance(transform.position, m_tNewCurrentNode.position);

        if (m_tNewCurrentNode != m_tLastCurrNode)
        {
            if (m_fNodeDistance <= 4)
            {
                // A nonzero yaw difference between consecutive nodes marks a turn, and its sign
                // gives the direction. Differences are wrapped to -180..180, so 350 and 10 give
                // -20.
                float fNextNodeYDiff = Mathf.DeltaAngle(m_tNewNextNode.localEulerAngles.y, m_tNewCurrentNode.localEulerAngles.y);

                // The test is exact, so any nonzero yaw difference, however small, counts as a
                // turn.
                if (fNextNodeYDiff != 0 )
                {
                    m_bCanSteer = true;
                }
                else
                {
                    m_bCanSteer = false;
                }

                if (fNextNodeYDiff > 0)
                {
                    m_bCanSteerLeft = true;
                }
                else
                {
                    m_bCanSteerLeft = false;
                }

                // The node is remembered only inside the distance check; until the car comes
                // within 4 units, the flags keep their old values and the check repeats every
                // frame.
                m_tLastCurrNode = m_tNewCurrentNode;
            }

        }

    }
}
