/*
 * T toggles a debug mode. While the mode is on, each frame re-finds the player and the game
 * manager, P toggles the stop-race flag, and the horizontal input axis overwrites the player's
 * steering input.
 */
using UnityEngine;

public class DebugScript : MonoBehaviour
{
	private PlayerInputController m_cPlayerMotor;
    private GameManagerScript m_cGameManager;
    public bool m_bDebugMode = false;
    
    void Awake()
    {
        
    }
    
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.T))
        {
            if (m_bDebugMode)
            {
                m_bDebugMode = false;
            }
            else
            {
                m_bDebugMode = true;
            }
        }
        
        if (m_bDebugMode)
        {
            // GetObjects must run first because the references used by GetKeyboard are only
            // assigned there.
            GetObjects();
            GetKeyboard();
        }
    }

    void GetKeyboard()
    {
        if(Input.GetKeyDown(KeyCode.P))
        {
            if (m_cGameManager.m_bStopRace)
            {
                m_cGameManager.m_bStopRace = false;
            }
            else
            {
                m_cGameManager.m_bStopRace = true;
            }
        }

        // Steering
        m_cPlayerMotor.m_fSteeringInput = Input.GetAxis("Horizontal");
    }

	void GetObjects()
	{
		m_cPlayerMotor = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerInputController>();
		m_cGameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerScript>();
	}
}
