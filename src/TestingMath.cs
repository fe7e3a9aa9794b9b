/*
 * Exercises MathEquations: Start lists its range and option properties in OtherTxt, and each click
 * on this object's collider generates a Find_Operator equation and writes its wrong operators, the
 * equation and the right-answer index to this object's own GUIText.
 */
using UnityEngine;

public class TestingMath : MonoBehaviour 
{
	public int mnMathToChoose;

	public GUIText OtherTxt;

	private MathEquations myMathGrade;
	private string[] mystring;
	private int[] myints;

	void Start()
	{
		myMathGrade = new MathEquations();
		OtherTxt.text = string.Empty;
		OtherTxt.text += myMathGrade.MinimumAdditionRange.ToString() + "   min-add\n";
		OtherTxt.text += myMathGrade.MaximumAdditionRange.ToString() + "   max-add\n";
		OtherTxt.text += myMathGrade.MinimumCommonDenominator.ToString() + "   min-denom\n";
		OtherTxt.text += myMathGrade.MaximumCommonDenominator.ToString() + "   max-denom\n";
		OtherTxt.text += myMathGrade.MinimumMultiplier.ToString() + "   min-mult\n";
		OtherTxt.text += myMathGrade.MaximumMultiplier.ToString() + "   max-mult\n";
		OtherTxt.text += myMathGrade.OffsetWrongAnswers.ToString() + "   offset\n";
		OtherTxt.text += myMathGrade.AllowFractions.ToString() + "   fracs\n";
		OtherTxt.text += myMathGrade.AllowNegatives.ToString() + "   negs\n";
	}

	public int clicks;
	void OnMouseDown()
	{
		if(Input.GetMouseButtonDown(0))
		{
			myMathGrade.GenerateEquation(MathEquations.EXPRESSION.Find_Operator,2,0);
			mystring = myMathGrade.GetWrongOperators();
			// The output is rebuilt from empty on each click, and clicks counts how many times
			// this has run.
			guiText.text = string.Empty;
			for(int i = 0; i<mystring.Length; i++)
			{
				guiText.text += mystring[i] + "\n";
			}
			guiText.text += myMathGrade.GetEquation() + "\n";
			guiText.text += myMathGrade.RightAnswerIndex.ToString();
			clicks++;
		}
	}
}
