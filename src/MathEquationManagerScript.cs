#region Includes
using UnityEngine;
#endregion

/// <summary>
/// This class is responsible for calculating and initailizing
/// the Math Equations to be used during game play
/// 
/// updates:
/// - now generates the appropriate math equations for the selected grade
///
/// issues:
/// - there seems to be some missing menu UI... having levels in the way
/// </summary>
public class MathEquationManagerScript : MonoBehaviour
{
    #region public declarations
    /// <summary>
    /// Static fields hold the last woken instance and the current answer shared across scripts.
    /// </summary>
    public static MathEquationManagerScript Instance;
    public static string m_szCurrentRightAnswer;
    #endregion public declarations

    #region private declarations
	MathEquations myMathGrade;
	HUDScript m_cHUDScript;
    PlayerSettingsScript m_cPlayerSettingsScript;
    #endregion private declarations

    #region Awake, Start, Update
    void Awake()
    {
        Instance = this;

        //keep the settings' object so you can reference the grade setting amongst files
        GameObject cPlayerSettingsObj   = GameObject.FindGameObjectWithTag("PlayerSettings");
        m_cPlayerSettingsScript         = cPlayerSettingsObj.GetComponent<PlayerSettingsScript>();

        //set the grade that was selected within the menus
        myMathGrade             = new MathEquations(m_cPlayerSettingsScript.m_nGradeSelectionNum + 1);

        //Generate the equation for the beginning of the game
        myMathGrade.GenerateEquation(MathEquations.EXPRESSION.Find_Operator, 2, 0);
        // The right answer is taken from the operator list at the stored index, so both must come
        // from the same GenerateEquation call.
        m_szCurrentRightAnswer  = myMathGrade.GetWrongOperators()[myMathGrade.RightAnswerIndex];
    }

    void Start()
    {
        //Get the coordinates of the hud, then set the equation string in the HUD
        GameObject hud  = GameObject.FindGameObjectWithTag ("HUD");
        m_cHUDScript    = hud.GetComponent<HUDScript>();
        // Done in Start rather than Awake so the HUD's own Awake has already laid out its
        // elements.
        m_cHUDScript.UpdateEquationString(myMathGrade.GetEquation());
    }
    #endregion Awake, Start, Update

    #region Public Methods
    /// <summary>
    /// Generates a new equation and updates the HUD
    /// with the newly-created equation and right answer
    /// </summary>
    public void GenerateNewEquation()
    {
        myMathGrade.GenerateEquation(MathEquations.EXPRESSION.Find_Operator, 2, 0);
        m_szCurrentRightAnswer  = myMathGrade.GetWrongOperators()[myMathGrade.RightAnswerIndex];

        // Needs Start to have run first, since m_cHUDScript is only assigned there.
        m_cHUDScript.UpdateEquationString(myMathGrade.GetEquation());
    }
    #endregion Public Methods
}
