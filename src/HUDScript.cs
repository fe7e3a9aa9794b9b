#region Includes
using UnityEngine;
#endregion

/// <summary>
/// This class basically handles all of the in-game aspects
/// such as the score, equation, timer. If you need it to
/// display something, this is the class you need to be
/// using!
/// 
/// updates:
/// -GUI elements are now resolution
/// independent
/// -timer HUD now displays hundreth
/// seconds
/// 
/// issues:
/// -none
/// </summary>
public class HUDScript : MonoBehaviour
{
    #region private declarations
    /// <summary>
    /// Font and layout rates are fractions of screen pixels, so a 1280-wide screen gives a base
    /// font size of (int)(1280 * 0.04) = 51.
    /// </summary>
    private const float fFONTSIZERATE					= 0.04f;
    private const float fFONTSIZERATEFOREQUATION		= 0.06f;
    private const float fFONTSIZERATEFORCHECKPOINT		= 0.05f;
    private const float fMATHEQUATIONWIDTHRATE			= 0.25f;
    private const float fMATHEQUATIONHEIGHTRATE			= 0.1f;
    private const float fCHECKPOINTSWIDTHRATE			= 0.125f;
    private const float fCHECKPOINTSHEIGHTRATE			= 0.15f;
    private const float fINSTRUCTIONSWIDTHRATE			= 0.125f;
    private const float fINSTRUCTIONSHEIGHTRATE			= 0.05f;
    private const float fPOSITIONWIDTHRATE				= 0.125f;
    private const float fPOSITIONHEIGHTRATE				= 0.15f;
    private const float fLAPWIDTHRATE					= 0.125f;
    private const float fLAPHEIGHTRATE					= 0.1f;
    private const float fTIMEWIDTHRATE					= 0.125f;
    private const float fTIMEHEIGHTRATE					= 0.25f;
    private const float fCHEATRATE						= 0.15f;
    #endregion private declarations

    #region public declarations
    /// <summary>
    /// Set in Awake to the last HUDScript that woke, so only one HUD is expected per scene.
    /// </summary>
    public static HUDScript Instance;

    //These public integers will keep track of the current number of right answers
    public int m_nNumRightAnswers;
    public int m_nNumWrongAnswers;
    //These public integers will keep track of the current/total number of checkpoints
    public int m_nCurrentCheckpoints;
    /// <summary>
    /// Shown as the denominator of the checkpoint counter, for example "3 / 24".
    /// </summary>
    public int m_nTotalCheckpoints = 24;

    //This public integer will keep track of the current player's speed
    public int m_nPlayerSpeed;

    //These public values will keep track of the player's current time
    public float m_fTime;
    public bool m_bTimerRunning;

    /// <summary>
    /// Indexed by SetCheatLanes as 0 for "+", 1 for "-" and 2 for "x", so it needs at least three
    /// textures.
    /// </summary>
    public Texture2D[]
        m_aCheats;
    #endregion public declarations

    #region instance references
    private PlayerInputController m_cPlayerInput;
    #endregion instance references
    
    #region Awake, Start, Update
    void Awake()
    {
        Instance                        = this;
        int nScreenWidth                = Screen.width;
        int nScreenHeight               = Screen.height;
        // The same font size is used by most elements, and the equation is later resized by
        // UpdateEquationString.
        int nFontSize                   = (int) (nScreenWidth * fFONTSIZERATE);

        // Each element must exist as a direct child with the exact name, or FindChild returns null
        // and the setup throws.
        SetGUIElement("MathEquationGUI",    nScreenWidth, nScreenHeight, nFontSize);
        SetGUIElement("CheckpointsGUI",     nScreenWidth, nScreenHeight, (int) (nScreenWidth * fFONTSIZERATEFORCHECKPOINT));
        SetGUIElement("PositionGUI",        nScreenWidth, nScreenHeight, nFontSize);
        SetGUIElement("TimeGUI",            nScreenWidth, nScreenHeight, nFontSize);
        SetGUIElement("LapGUI",             nScreenWidth, nScreenHeight, nFontSize);
        SetGUIElement("SpeedGUI",           nScreenWidth, nScreenHeight, (int) (nScreenWidth * fFONTSIZERATEFORCHECKPOINT));
        SetGUIElement("CheatLanesGUI",      nScreenWidth, nScreenHeight, nFontSize);        
    }

    void Update()
    {
        if (m_bTimerRunning)
        {
            // The running total is stored first and then passed in, so m_fTime and the shown text
            // stay in step.
            UpdateGUITime(m_fTime += Time.deltaTime);
        }
    }
    #endregion Awake, Start, Update

    #region GUI Methods
    /// <summary>
    /// This function sets the GUI element based on the
    /// screen resolution and the aspect ratio
    /// </summary>
    /// <param name="elementName">The name of the parent GUI element</param>
    /// <param name="screenWidth">A local copy of the game's current screen width</param>
    /// <param name="screenHeight">A local copy of the game's current screen hieght</param>
    /// <param name="fontSize">The text size when the game starts</param>
    private void SetGUIElement(string elementName, int screenWidth, int screenHeight, int fontSize)
    {
        //making local copies of the width/height for GUI textures
        float fWidth, fHeight;
        // Each case assigns these before use, which keeps the compiler's definite assignment rule
        // satisfied.
        float fTextureWidth, fTextureHeight;

        //setting the parent transform
        Transform thisElement = transform.FindChild(elementName);
        
        //choose which set of infomation to set up?
        switch (elementName)
        {
            // Halving the width centres the box horizontally, and using the full height hangs it
            // below the anchor.
            case "MathEquationGUI":
                //setting temporary width/height
                fTextureWidth   = fMATHEQUATIONWIDTHRATE * screenWidth;
                fTextureHeight  = fMATHEQUATIONHEIGHTRATE * screenHeight;

                //setting the middle of these coordinates
                fWidth          = fTextureWidth * 0.5f;
                fHeight         = fTextureHeight;

                //set the texture offset
                Transform mgTexture     = thisElement.FindChild( elementName + "Texture" );
                // With a 1280x720 screen the inset is Rect(-160, -72, 320, 72).
                mgTexture.guiTexture.pixelInset = new Rect(-fWidth, -fHeight, fTextureWidth, fTextureHeight);

                //set the text offset & other properties
                Transform mgText        = thisElement.FindChild( elementName + "Text" );
                mgText.guiText.text     = "Math Equation";
                mgText.guiText.pixelOffset      = new Vector2(0f, -fHeight * 0.5f);
                mgText.guiText.color            = Color.white;
                mgText.guiText.fontSize         = fontSize;
                // Text sits at z 0.5, in front of the drop text at 0.4, so the black copy draws
                // behind it as a shadow.
                mgText.guiText.transform.localPosition = new Vector3(0, 0, 0.5f);

                //set the drop text
                Transform mgDropText    = thisElement.FindChild( "MathEquationDropText" );
                mgDropText.guiText.text         = mgText.guiText.text;
                mgDropText.guiText.pixelOffset  = mgText.guiText.pixelOffset;
                mgDropText.guiText.color        = Color.black;
                mgDropText.guiText.fontSize     = fontSize;
                // Offsetting by 0.005 right and down in viewport units makes the black copy read
                // as a drop shadow.
                mgDropText.guiText.transform.localPosition = new Vector3(0.005f, -0.005f, 0.4f);

                // The equation stays hidden until TurnOnEquationText enables it, while the shadow
                // copy is still showing the placeholder.
                mgText.guiText.enabled = false;
                break;

            case "CheckpointsGUI":
                //setting temporary width/height
                fTextureWidth   = fCHECKPOINTSWIDTHRATE * screenWidth;
                fTextureHeight  = fCHECKPOINTSHEIGHTRATE * screenHeight;

                //setting the middle of these coordinates
                fWidth          = fTextureWidth * 0.5f;
                fHeight         = fTextureHeight;

                //set the texture offset
                Transform cpTexture     = thisElement.FindChild( elementName + "Texture" );
                cpTexture.guiTexture.pixelInset = new Rect(-fWidth, -fHeight, fTextureWidth, fTextureHeight);

                //set the text offset
                Transform cpText        = thisElement.FindChild( elementName + "Text" );
                // The counter shows right answers, not m_nCurrentCheckpoints, and
                // UpdateGUICheckpoints uses the same rule.
                cpText.guiText.text     = m_nNumRightAnswers.ToString() + " / " + m_nTotalCheckpoints;
                cpText.guiText.pixelOffset      = new Vector2(0f, -fHeight * 0.5f);
                cpText.guiText.color            = Color.white;
                cpText.guiText.fontSize         = fontSize;
                cpText.guiText.transform.localPosition = new Vector3(0, 0, 0.5f);

                //set the drop text
                Transform cpDropText      = thisElement.FindChild( "CheckpointsDropText" );
                cpDropText.guiText.text        = cpText.guiText.text;
                cpDropText.guiText.pixelOffset = cpText.guiText.pixelOffset;
                cpDropText.guiText.color       = Color.black;
                cpDropText.guiText.fontSize    = fontSize;
                cpDropText.guiText.transform.localPosition    = new Vector3(0.005f, -0.005f, 0.4f);
                
                //set the whole GUI to this part of the screen
                thisElement.transform.localPosition = new Vector3(-0.415f, -0.825f, 0f);

                // The whole checkpoint block starts inactive, so transform.Find still reaches it
                // but nothing draws until something activates it.
                thisElement.gameObject.SetActive(false);
                break;

            case "PositionGUI":
                //setting temporary width/height
                fTextureWidth   = fPOSITIONWIDTHRATE * screenWidth;
                fTextureHeight  = fPOSITIONHEIGHTRATE * screenHeight;

                //setting the middle of these coordinates
                fWidth          = fTextureWidth;
                fHeight         = fTextureHeight;

                //set the texture offset
                Transform posTexture        = thisElement.FindChild( elementName + "Texture" );
                posTexture.guiTexture.pixelInset    = new Rect(-fWidth, -fHeight, fTextureWidth, fTextureHeight);

                //set the text offset
                Transform posText           = thisElement.FindChild( elementName + "Text" );
                // Placeholder that must match the strings written by UpdatePosition.
                posText.guiText.text       = "1 / 2";
                posText.guiText.pixelOffset        = new Vector2(-fWidth * 0.5f, -fHeight * 0.5f);
                posText.guiText.color              = Color.white;
                posText.guiText.fontSize           = fontSize;
                posText.guiText.transform.localPosition       = new Vector3(0, 0, 0.5f);

                //set the drop text
                Transform posDropText       = thisElement.FindChild( "PositionDropText" );
                posDropText.guiText.text        = posText.guiText.text;
                posDropText.guiText.pixelOffset = posText.guiText.pixelOffset;
                posDropText.guiText.color       = Color.black;
                posDropText.guiText.fontSize    = fontSize;
                posDropText.guiText.transform.localPosition    = new Vector3(0.005f, -0.005f, 0.4f);

                //set the whole GUI to this part of the screen
                thisElement.transform.localPosition = new Vector3(-0.375f, 0f, 0f);
                break;

            case "TimeGUI":
                //setting temporary width/height
                fTextureWidth   = fTIMEWIDTHRATE * screenWidth;
                fTextureHeight  = fTIMEHEIGHTRATE * screenHeight;

                //setting the middle of these coordinates
                fWidth          = fTextureWidth;
                fHeight         = fTextureHeight;

                //set the texture offset
                Transform timeTexture       = thisElement.FindChild( elementName + "Texture" );
                timeTexture.guiTexture.pixelInset   = new Rect(-fWidth, -fHeight, fTextureWidth, fTextureHeight);

                //set the text offset
                Transform timeText          = thisElement.FindChild( elementName + "Text" );
                // Matches the shape that UpdateGUITime writes once the timer runs.
                timeText.guiText.text       = "0 : 00 . 00";
                // The text is shifted 85% of the box width left so it starts inside the box, which
                // extends leftward from the anchor.
                timeText.guiText.pixelOffset        = new Vector2(-fWidth * 0.85f, -fHeight * 0.5f);
                timeText.guiText.color              = Color.white;
                timeText.guiText.fontSize           = fontSize;
                timeText.guiText.transform.localPosition       = new Vector3(0, 0, 0.5f);

                //set the drop text
                Transform timeDropText      = thisElement.FindChild( "TimeDropText" );
                timeDropText.guiText.text        = timeText.guiText.text;
                timeDropText.guiText.pixelOffset = timeText.guiText.pixelOffset;
                timeDropText.guiText.color       = Color.black;
                timeDropText.guiText.fontSize    = fontSize;
                timeDropText.guiText.transform.localPosition    = new Vector3(0.005f, -0.005f, 0.4f);

                //set the whole GUI to this part of the screen
                thisElement.transform.localPosition = new Vector3(0.42f, 0f, 0f);
                break;

            case "LapGUI":
                //setting temporary width/height
                fTextureWidth   = fLAPWIDTHRATE * screenWidth;
                fTextureHeight  = fLAPHEIGHTRATE * screenHeight;

                //setting the middle of these coordinates
                fWidth          = fTextureWidth;
                fHeight         = fTextureHeight;

                //set the texture offset
                Transform lapTexture        = thisElement.FindChild( elementName + "Texture" );
                lapTexture.guiTexture.pixelInset    = new Rect(-fWidth, -fHeight, fTextureWidth, fTextureHeight);

                //set the text offset
                Transform lapText           = thisElement.FindChild( elementName + "Text" );
                lapText.guiText.text       = "0 / 1";
                lapText.guiText.pixelOffset        = new Vector2(-fWidth * 0.65f, -fHeight * 0.5f);
                lapText.guiText.color              = Color.white;
                lapText.guiText.fontSize           = fontSize;
                lapText.guiText.transform.localPosition       = new Vector3(0, 0, 0.5f);

                //set the drop text
                Transform lapDropText       = thisElement.FindChild( "LapDropText" );
                lapDropText.guiText.text        = lapText.guiText.text;
                lapDropText.guiText.pixelOffset = lapText.guiText.pixelOffset;
                lapDropText.guiText.color       = Color.black;
                lapDropText.guiText.fontSize    = fontSize;
                lapDropText.guiText.transform.localPosition    = new Vector3(0.005f, -0.005f, 0.4f);

                //set the whole GUI to this part of the screen
                thisElement.transform.localPosition = new Vector3(0.43f, 0f, 0f);
                break;

            case "SpeedGUI":
                //set the text offset
                Transform speedText     = thisElement.FindChild( elementName + "Text" );
                // The exact format must match UpdateSpeedometer so the label does not jump on the
                // first update.
                speedText.guiText.text  = m_nPlayerSpeed.ToString() + "  M P H";
                speedText.guiText.color = Color.white;
                speedText.guiText.fontSize       = fontSize;
                speedText.guiText.transform.localPosition = new Vector3(0, 0, 0.5f);

                //set the drop text
                Transform speedDropText = thisElement.FindChild( "SpeedDropText" );
                speedDropText.guiText.text       = speedText.guiText.text;
                // No offset was set on the speed text, so this copies whatever offset it already
                // has.
                speedDropText.guiText.pixelOffset= speedText.guiText.pixelOffset;
                speedDropText.guiText.color      = Color.black;
                speedDropText.guiText.fontSize   = fontSize;
                speedDropText.guiText.transform.localPosition   = new Vector3(0.005f, -0.005f, 0.4f);

                //set the whole GUI to this part of the screen
                thisElement.transform.localPosition = new Vector3(0.35f, -0.9f, 0f);
                break;

            case "CheatLanesGUI":
                //setting temporary width/height
                fWidth          = fHeight = fCHEATRATE * screenHeight;
                fTextureWidth   = screenWidth * 0.125f;
                fTextureHeight  = screenHeight * 0.45f;
                
                //setting up the left lane
                Transform cleftLane = thisElement.FindChild ("LeftLaneTexture");
                // The left icon is placed one eighth of a screen width left of the anchor and the
                // right icon the same distance right.
                cleftLane.guiTexture.pixelInset = new Rect(-fTextureWidth, -fTextureHeight, fWidth, fHeight);

                //setting up the right lane
                Transform crightLane = thisElement.FindChild ("RightLaneTexture");
                crightLane.guiTexture.pixelInset = new Rect(fTextureWidth, -fTextureHeight, fWidth, fHeight);

                //set the whole GUI to this part of the screen
                thisElement.transform.localPosition = new Vector3(0, -0.5f, 0.5f);
                break;
        }
    }

    /// <summary>
    /// This function takes a float input of the current running
    /// time and updates the appropriate value on the HUD
    /// </summary>
    /// <param name="time">The time variable containing the player's current time</param>
    public void UpdateGUITime(float time)
    {
        //instantiate condition-specific variables
        float   fHundrethSeconds;
        int     nMinutes;
        int     nSeconds;
        
        //Calculate out the player time
        // Held below 0.995, so F2 never rounds the fraction up to a whole second.
        fHundrethSeconds    = Mathf.Clamp(time - (int) time, 0, 0.99f);
        // Integer division truncates, so 125.37 seconds gives 2 minutes and 5 seconds.
        nMinutes            = (int) time / 60;
        // For example, 125.37 seconds gives 5 here.
        nSeconds            = (int) time % 60;
        
        //Get the scripts' text instance
        Transform drawableText = transform.FindChild( "TimeGUI" ).FindChild ("TimeGUIText");

        //Add appropriate "0"s before print
        if (nSeconds < 10)
        {
            // F2 of the fraction gives "0.37", and trimming the leading zero leaves ".37", so the
            // line reads "2 : 05 .37".
            drawableText.guiText.text = nMinutes.ToString() + " : 0" + nSeconds.ToString() + " " + fHundrethSeconds.ToString ("F2").TrimStart(new char[] { '0' });
        }
        else
        {
            drawableText.guiText.text = nMinutes.ToString() + " : " + nSeconds.ToString() + " " + fHundrethSeconds.ToString ("F2").TrimStart(new char[] { '0' });
        }

        //update the drop-text box
        Transform dropText      = transform.FindChild( "TimeGUI" ).FindChild ("TimeDropText");
        dropText.guiText.text   = drawableText.guiText.text;
    }

    /// <summary>
    /// This function updates the number of checkpoints the player has
    /// achieved so far
    /// </summary>
    public void UpdateGUICheckpoints()
    {
        //Set the checkpoint text
        Transform drawableText      = transform.Find( "CheckpointsGUI" ).FindChild( "CheckpointsGUIText" );
        // Must use the same format as SetGUIElement so the label looks the same before and after
        // the first answer.
        drawableText.guiText.text   = m_nNumRightAnswers.ToString() + " / " + m_nTotalCheckpoints;

        //update the drop-text box
        Transform dropText      = transform.Find( "CheckpointsGUI" ).FindChild( "CheckpointsDropText" );
        dropText.guiText.text   = drawableText.guiText.text;
    }

    /// <summary>
    /// Updates the equation string
    /// </summary>
    /// <param name="sEquation">New math equation string to update</param>
    public void UpdateEquationString(string sEquation)
    {
        //update the HUD's math equation text
        Transform drawableText  = transform.FindChild("MathEquationGUI").FindChild("MathEquationGUIText");
        drawableText.guiText.text = sEquation;
        // Resized on every update, so any font size set in Awake is replaced by 6% of screen
        // width.
        drawableText.guiText.fontSize = (int) (Screen.width * fFONTSIZERATEFOREQUATION);

        //update the drop-text box
        Transform dropText      = transform.FindChild("MathEquationGUI").FindChild("MathEquationDropText");
        dropText.guiText.text   = drawableText.guiText.text;
        // The shadow must track the main text's size or it would no longer line up beneath it.
        dropText.guiText.fontSize = drawableText.guiText.fontSize;
    }

    /// <summary>
    /// Updates the right answer count
    /// </summary>
    public void UpdateRightAnswerCount()
    {
        m_nNumRightAnswers++;
        UpdateGUICheckpoints();

        //Increase speed when getting answer correct
        m_cPlayerInput = GameObject.FindGameObjectWithTag( "Player" ).GetComponent<PlayerInputController>();
        // Sets a random boost duration between 0.5 and 1 second on the player controller.
        m_cPlayerInput.m_fTimer = Random.Range(0.5f, 1.0f);
    }

    /// <summary>
    /// Updates the wrong answer count
    /// </summary>
    public void UpdateWrongAnswerCount()
    {
        m_nNumWrongAnswers++;
    }

    /// <summary>
    /// Updates the checkpoint count
    /// </summary>
    public void UpdateCheckpointCount()
    {
        m_nCurrentCheckpoints++;
    }

    /// <summary>
    /// Updates the marathon's current position
    /// </summary>
    /// <param name="leading">If true, player is leading</param>
    public void UpdatePosition(bool leading)
    {
        Transform drawableText      = transform.Find( "PositionGUI" ).FindChild( "PositionGUIText" );
        
        //Update the HUD position to leading or trailing
        if (leading)
        {
            // Only two racers are shown, so the position is either first or second of two.
            drawableText.guiText.text = "1 / 2";
        }
        else
        {
            drawableText.guiText.text = "2 / 2";
        }

        //update the drop-text box
        Transform dropText      = transform.Find( "PositionGUI" ).FindChild( "PositionDropText" );
        dropText.guiText.text   = drawableText.guiText.text;
    }

    /// <summary>
    /// Updates the lap count
    /// </summary>
    /// <param name="currentLapNum">The current lap the player is on</param>
    public void UpdateLapCount(int currentLapNum, int totalLaps)
    {
        //Update the HUD to show the current lap
        Transform drawableText      = transform.Find( "LapGUI" ).FindChild( "LapGUIText" );
        drawableText.guiText.text   = currentLapNum.ToString() + " / " + totalLaps.ToString();

        //update the drop-text box
        Transform dropText      = transform.Find( "LapGUI" ).FindChild( "LapDropText" );
        dropText.guiText.text   = drawableText.guiText.text;
    }
    
    /// <summary>
    /// Updates the speedometer
    /// </summary>
    /// <param name="speed">The player's speed</param>
    public void UpdateSpeedometer(float speed)
    {
        //This function displays the speed in the lower right corner of the screen
        m_nPlayerSpeed              = (int)speed;

        //place the text onto the screen
        Transform drawableText      = transform.Find ("SpeedGUI").FindChild( "SpeedGUIText" );
        drawableText.guiText.text   = m_nPlayerSpeed.ToString() + "  M P H";

        //update the drop-text box
        Transform dropText      = transform.Find( "SpeedGUI" ).FindChild( "SpeedDropText" );
        dropText.guiText.text   = drawableText.guiText.text;
    }
    #endregion GUI Methods

    #region Label Methods
    /// <summary>
    /// Turns the Equation Text on by enabling its text
    /// </summary>
    public void TurnOnEquationText()
    {
        //Get the Equation GUI Text component
        //Enable when ready to be seen
        Transform equation          = transform.FindChild("MathEquationGUI").FindChild("MathEquationGUIText");
        equation.guiText.enabled    = true;
    }

    /// <summary>
    /// Turns the Instructions Text on by enabling its text component
    /// </summary>
    public void TurnOnInstructionsText()
    {
        //Get the Instructions GUI Text component
        //Enable when ready to be seen
        Transform equation          = transform.FindChild("InstructionsGUI").FindChild("InstructionsGUIText");
        // Needs an "InstructionsGUI" child, which Awake never lays out, so its placement comes
        // from the scene.
        equation.guiText.enabled    = true;
    }
    #endregion Label Methods

    #region Timer Methods
    /// <summary>
    /// Starts the timer.
    /// </summary>
    public void StartTimer()
    {
        m_bTimerRunning = true;
    }

    /// <summary>
    /// Stops the timer.
    /// </summary>
    public void StopTimer()
    {
        m_bTimerRunning = false;
    }
    #endregion Timer Methods

    #region Cheat Methods
    /// <summary>
    /// Sets the cheat lane images based on the 2-player
    /// mode, to help out the player
    /// </summary>
    /// <param name="leftOperator">The left operator to be set</param>
    /// <param name="rightOperator">The right operator to be set</param>
    public void SetCheatLanes(string leftOperator, string rightOperator)
    {
        //Set the left lane texture image
        Transform thisLane = transform.FindChild ("CheatLanesGUI").FindChild ("LeftLaneTexture");
        // Any operator other than "+", "-" or "x" leaves the previous texture in place.
        switch (leftOperator)
        {
            case "+":
                thisLane.guiTexture.texture = m_aCheats [0];
                break;
            case "-":
                thisLane.guiTexture.texture = m_aCheats [1];
                break;
            case "x":
                thisLane.guiTexture.texture = m_aCheats [2];
                break;
        }

        //Set the right lane texture image
        thisLane = transform.FindChild ("CheatLanesGUI").FindChild ("RightLaneTexture");
        switch (rightOperator)
        {
            case "+":
                thisLane.guiTexture.texture = m_aCheats [0];
                break;
            case "-":
                thisLane.guiTexture.texture = m_aCheats [1];
                break;
            case "x":
                thisLane.guiTexture.texture = m_aCheats [2];
                break;
        }
    }
    #endregion Cheat Methods
}
