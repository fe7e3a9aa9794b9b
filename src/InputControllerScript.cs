#region Includes
using UnityEngine;
#endregion

/// <summary>
/// This class is responsible for obtaining things like
/// Accelerometer (tilt), touch & holds, and raycasting
///  for pause/level select screen
/// 
/// updates:
/// - implemented a working raycast method for pause menu screen
/// 
/// issues:
/// - sometimes for some reason... it wont raycast the first time for some reason
/// - the tilt is calculated with need
/// - touches need to be calculated with need
/// </summary>
public class InputControllerScript : MonoBehaviour
{
    #region public declarations
    /// <summary>
    /// Holds the last InputControllerScript that woke.
    /// </summary>
    public static InputControllerScript Instance;

    //Variables that will get overwritten with unity accelometer
    //This will be used to turn the player
    public float m_fthisTilt;
    public float m_fLastTilt;
    public bool m_bIsPaused;
    /// <summary>
    /// Holds the name of the last object hit while paused, and it keeps that value until another
    /// hit replaces it.
    /// </summary>
    public string m_sHitName        = string.Empty;
    #endregion public declarations

    #region private declarations
    /// <summary>
    /// Nothing in this class reads or writes this field after it is set.
    /// </summary>
    private bool m_bHasMoved        = true;

    //For raycast HIT method
    private RaycastHit m_rcHit;
    private Ray m_rRay;
    #endregion private declarations

    #region Awake, Start, Update
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
    }

    void Update()
    {
        //Always be checking for touches
        GetTouches();

        //Always get your tilt
        GetTilt();
    }
    #endregion Awake, Start, Update

    #region helper functions
    /// <summary>
    /// This function obtains the current tilt from the
    /// accelometer on the device
    /// </summary>
    void GetTilt()
    {
        // Tilt inside the dead zone between -0.1 and 0.1 reads as zero, so small hand shakes do
        // not steer.
        if(Input.acceleration.x > -0.1 && Input.acceleration.x < 0f)
        {
            m_fthisTilt = 0f;
        }
        else if(Input.acceleration.x < 0.1 && Input.acceleration.x > 0f)
        {
            m_fthisTilt = 0f;
        }
        else
        {
            // Exactly 0 and the boundary values ±0.1 fall through to here and pass unchanged.
            m_fthisTilt = Input.acceleration.x;
        }
    }

    /// <summary>
    /// The function obtains the current touch
    /// information from the screen
    /// </summary>
    void GetTouches()
    {
        //Touch this screen of awesomeness
        if(Input.touchCount > 0)
        {
            // Only the first touch is checked, and it acts on release, so holding a finger down
            // does nothing yet.
            if(Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                //if the game is paused... get raycast information for
                //menus
                if(m_bIsPaused)
                {
                    //get the object that is being hit
                    m_rRay = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                    // A miss leaves m_sHitName unchanged from the previous hit.
                    if(Physics.Raycast(m_rRay, out m_rcHit))
                    {
                        m_sHitName = m_rcHit.transform.name;
                    }
                }
                else
                {
                    // When the game is not paused, any released tap pauses it, and only the paused
                    // state reads menu hits.
                    m_bIsPaused = true;
                }
            }
        }
    }
    #endregion helper functions
}
