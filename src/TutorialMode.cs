/*
 * Runs a scripted tutorial as a step counter from 0 to 14, showing one panel per step from
 * m_goTutorialSteps. Each frame, Update keeps the game unpaused and forces the tracked lane during
 * the early steps. It then freezes or releases the player car, AI car and HUD timer according to
 * m_bStopRace, applies the current step and advances timed steps. It also feeds a fixed tilt into
 * the input controller when m_bTurnCar is set. m_fTime acts as a shared state flag: 10 means
 * parked, values below 2.5 count up to the next step, and values above 10 count down before a
 * panel hides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialMode : MonoBehaviour
{
    public GameObject[] m_goTutorialSteps;
    public GameObject m_goDriftNeedle;
    public GameObject m_goMathEquation;
    public AudioClip m_acStartClip;
    private GameManagerScript m_cGMScript;
    private PlayerInputController m_cPMotor;
    private InputControllerScript m_cInputController;
    private PlayerSettingsScript m_cPlayerSettings;
    private AutonomousController m_cAIMotor;
    private PathFollowController m_cFollowController;
    //Tutorial Step Enable
    public bool m_bStopRace;
    public bool m_bTurnCar;
    /// <summary>
    /// Current step; each value from 0 to 14 selects a case in GetTutorialStep.
    /// </summary>
    public int m_nTutorialCount;
    private HUDScript m_cHUDScript;
    /// <summary>
    /// The tutorial's own lane copy, seeded from the player car in Start and pushed to the path
    /// follower while the step is below 12.
    /// </summary>
    private int m_nLaneChoice;

    /// <summary>
    /// Step timer that doubles as a state flag; starting at 10 means no timing runs until a step
    /// resets it.
    /// </summary>
    public float m_fTime = 10;
    /// <summary>
    /// Length in seconds of a count-up step.
    /// </summary>
    private float m_fTimer = 2.5f;
    private bool m_bStartingTutorial = true;

    void Awake()
    {
        m_cHUDScript = GameObject.FindGameObjectWithTag("HUD").GetComponent<HUDScript>();
        m_cGMScript = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerScript>();
        m_cFollowController = GameObject.FindGameObjectWithTag("Player").GetComponent<PathFollowController>();
        m_cPMotor = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerInputController>();
        m_cAIMotor = GameObject.FindGameObjectWithTag("AICar").GetComponent<AutonomousController>();
        m_cPlayerSettings = GameObject.FindGameObjectWithTag("PlayerSettings").GetComponent<PlayerSettingsScript>();
        m_cInputController = GameObject.FindGameObjectWithTag("GameManager").GetComponent<InputControllerScript>();
    }

    void Start()
    {
        m_cGMScript.m_bTutorialMode = true;
        m_nLaneChoice = m_cPMotor.m_nLaneChoice;
        
    }

    void Update()
    {
        // Below step 12 the pause flag is cleared and the path follower's lane is overwritten
        // every frame with this script's choice.
        if(m_nTutorialCount < 12)
        {
            m_cInputController.m_bIsPaused = false;
        
            m_cFollowController.m_nLaneChoice = m_nLaneChoice;
        }
        

        // Disabling the player script stops its Update, which freezes the car because it moves
        // without physics.
        if(m_bStopRace)
        {
            m_cHUDScript.StopTimer();
            m_cPMotor.enabled = false;
            m_cAIMotor.enabled = false;
        }
        else
        {
            m_cHUDScript.StartTimer();
            m_cPMotor.enabled = true;
            m_cAIMotor.enabled = true;
        }

        GetTutorialStep();


        // Count-up phase: once m_fTime reaches 2.5, IncrementCounter moves to the next step and
        // parks m_fTime at 10. For example, m_fTime set to 0 at step 1 leads to step 2 after about
        // 2.5 s.
        if (m_fTime < m_fTimer)
        {
            m_fTime += Time.deltaTime;
            IncrementCounter();
        }

        if(m_bTurnCar)
        {
            // PlayerInputController reads this tilt as steering input; it is past the -0.05 dead
            // zone, so it picks lane 0 whenever lane selection runs.
            m_cInputController.m_fthisTilt = -0.45f;
        }
        else
        {
            m_cInputController.m_fthisTilt = 0;
        }
    }

    private void GetTutorialStep()
    {
        switch (m_nTutorialCount)
        {
            case 0:
                if(m_bStartingTutorial)
                {
                    m_goTutorialSteps[0].SetActive(true);
                }
                
                if (Input.GetMouseButtonDown(0))
                {
                    m_bStartingTutorial = false;
                    m_goTutorialSteps[0].SetActive(false);
                    m_cGMScript.m_bTutorialMode = false;
                    // The click hides the panel and starts the delayed resume but leaves the step
                    // unchanged. StartCoroutine by name needs the method to stay named
                    // WaitToStart.
                    StartCoroutine("WaitToStart"); 
                }
                break;

            case 1:
                m_goTutorialSteps[1].SetActive(true);
                // A parked value of 10 is reset to 0, which starts the 2.5 s count-up in Update.
                // The exact comparison works because IncrementCounter assigns exactly 10.
                if (m_fTime == 10)
                {
                    m_fTime = 0;
                }

                break;
            case 2:
                m_goTutorialSteps[1].SetActive(false);
                m_goTutorialSteps[2].SetActive(true);
                if (m_fTime == 10)
                {
                    m_fTime = 0;
                }

                break;
            case 3:
                m_goTutorialSteps[2].SetActive(false);
                m_goTutorialSteps[3].SetActive(true);
                // Count-down variant: 10 jumps to 13 and frame time is subtracted each frame.
                // After about 3 s, m_fTime falls just below 10, the panel hides and the race
                // resumes. Neither timing branch then runs again, so the step holds.
                if (m_fTime == 10)
                {
                    m_fTime = 13;
                }
                else if (m_fTime > 10)
                {
                    m_fTime -= Time.deltaTime;
                }
                else
                {
                    m_goTutorialSteps[3].SetActive(false);
                    m_bStopRace = false;
                }
                break;

            case 4:
                m_goTutorialSteps[3].SetActive(false);
                m_goTutorialSteps[4].SetActive(true);
                // With tutorial mode on, PlayerInputController.LineSelection does nothing, leaving
                // the lane to this script.
                m_cGMScript.m_bTutorialMode = true;
                if (m_fTime == 10)
                {
                    m_fTime = 0;
                }
                break;

            case 5:
                m_goTutorialSteps[4].SetActive(false);
                m_goTutorialSteps[5].SetActive(true);
                // While CheckLane returns false for the player's lane, the tutorial's lane flips
                // and is written to the player; Update then passes it to the path follower.
                if (!CheckpointManagerScript.Instance.CheckLane(m_cPMotor.m_nLaneChoice))
                {
                    if (m_nLaneChoice == 0)
                    {
                        m_nLaneChoice = 1;
                    }
                    else
                    {
                        m_nLaneChoice = 0;
                    }

                    m_cPMotor.m_nLaneChoice = m_nLaneChoice;
                }

                if (m_fTime == 10)
                {
                    m_fTime = 13;
                }
                else if (m_fTime > 10)
                {
                    m_fTime -= Time.deltaTime;
                }
                else
                {
                    m_goTutorialSteps[5].SetActive(false);
                    m_bStopRace = false;
                }
                
                break;

            case 6:
                m_goTutorialSteps[6].SetActive(true);
                if (m_fTime == 10)
                {
                    m_fTime = 13;
                }
                else if (m_fTime > 10)
                {
                    m_fTime -= Time.deltaTime;
                }
                else
                {
                    m_goTutorialSteps[6].SetActive(false);
                    m_bStopRace = false;
                }
                break;

            case 7:
                m_goTutorialSteps[7].SetActive(true);
                // Turning tutorial mode off lets the player's tilt pick lanes again.
                m_cGMScript.m_bTutorialMode = false;
                if (m_fTime == 10)
                {
                    m_fTime = 0;
                }
                break;

            case 8:
                m_goTutorialSteps[7].SetActive(false);
                m_goTutorialSteps[8].SetActive(true);
                if (m_fTime == 10)
                {
                    m_fTime = 0;
                }
                break;

            //Handling Boost Info
            case 9:
                m_goTutorialSteps[8].SetActive(false);
                m_goTutorialSteps[9].SetActive(true);
                if (m_fTime == 10)
                {
                    m_fTime = 13;
                }
                else if (m_fTime > 10)
                {
                    m_fTime -= Time.deltaTime;
                }
                else
                {
                    m_goTutorialSteps[9].SetActive(false);
                    m_bStopRace = false;
                }

                break;

            case 10:
                m_goTutorialSteps[10].SetActive(true);
                m_cGMScript.m_bTutorialMode = true;
                // Unlike step 5, the lane flips when CheckLane returns true, here for the
                // follower's lane, and only the tutorial's copy changes. It flips again on each
                // frame that CheckLane keeps returning true.
                if (CheckpointManagerScript.Instance.CheckLane(m_cFollowController.m_nLaneChoice))
                {
                    if (m_nLaneChoice == 0)
                    {
                        m_nLaneChoice = 1;
                    }
                    else
                    {
                        m_nLaneChoice = 0;
                    }
                }

                if (m_fTime == 10)
                {
                    m_fTime = 13;
                }
                else if (m_fTime > 10)
                {
                    m_fTime -= Time.deltaTime;
                }
                else
                {
                    m_goTutorialSteps[10].SetActive(false);
                    m_bStopRace = false;
                }

                break;
                //Burn out
            case 11:
                m_goTutorialSteps[11].SetActive(true);
                if (m_fTime == 10)
                {
                    m_fTime = 13;
                }
                else if (m_fTime > 10)
                {
                    m_fTime -= Time.deltaTime;
                }
                else
                {
                    m_goTutorialSteps[11].SetActive(false);
                    m_bStopRace = false;
                }

                break;

            case 12:
                
                // From step 12 onward, Update no longer forces the lane or clears the pause flag.
                m_cGMScript.m_bTutorialMode = false;
                m_goTutorialSteps[12].SetActive(true);
                
                if (m_fTime == 10)
                {
                    m_fTime = 0;
                }
                
                break;

            case 13:
                m_goTutorialSteps[13].SetActive(true);
                m_goTutorialSteps[12].SetActive(false);
                m_cGMScript.m_bTutorialMode = false;

                if (m_fTime == 10)
                {
                    // Setting 10.1 gives a 0.1 s count-down before a click is accepted; this is
                    // the only click in the class that advances the step.
                    m_fTime = 10.1f;
                }
                else if (m_fTime > 10)
                {
                    m_fTime -= Time.deltaTime;
                }
                else
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        m_goTutorialSteps[13].SetActive(false);
                        m_nTutorialCount++;
                    }
                }
                
                
                break;

            case 14:
                // Disabling this component stops Update, so the save below runs once.
                GetComponent<TutorialMode>().enabled = false;
                FileReadWrite.SaveGameData(0, 0, 0, 0);
                

                break;               
        }
    }

    void IncrementCounter()
    {
        // Called only from the count-up branch in Update; it parks m_fTime at 10, the value the
        // step cases test for.
        if (m_fTime >= m_fTimer)
        {
            m_nTutorialCount++;
            m_fTime = 10;
        }
    }

    IEnumerator WaitToStart()                                    //prompt to start
    {
        print("Starting");
        // Releases the race half a second before the length of the start clip has passed.
        yield return new WaitForSeconds(m_acStartClip.length - 0.5f);
        m_bStopRace = false;
        
    }

    IEnumerator WaitToGo()
    {
        yield return new WaitForSeconds(3);
        m_bStopRace = false;
    }
}
