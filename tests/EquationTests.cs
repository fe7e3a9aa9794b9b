/*
 * Checks MathEquations by drawing many random equations and asserting properties that must hold on
 * every draw: the operators each grade allows, the blank's place in the equation string, the wrong
 * answers around the right one, and the values the setters correct. m_output, inherited from
 * GameRun, holds the logged text that the setter test reads back.
 */
using System.Collections.Generic;
using Xunit;

public class EquationTests : GameRun
{
	/// <summary>
	/// Generates `draws` equations at one grade and keeps each distinct operator string. The
	/// operator is picked at random, so 300 draws make missing an allowed operator unlikely, not
	/// impossible.
	/// </summary>
	static HashSet<string> Operators(int grade, int draws)
	{
		MathEquations m = new MathEquations(grade);
		HashSet<string> seen = new HashSet<string>();
		for (int i = 0; i < draws; i++)
		{
			m.GenerateEquation();
			seen.Add(m.GetEquationOperator());
		}
		return seen;
	}

	[Fact]
	public void GradeSettingsReachTheEquation()
	{
		// Grade 1 must give exactly addition and subtraction. The operator strings carry a space
		// on each side, so the expected values include those spaces.
		Assert.Equal(new HashSet<string> { " + ", " - " }, Operators(1, 300));
		Assert.Contains(" ÷ ", Operators(6, 300));
		MathEquations m = new MathEquations(2);
		// These grade 2 values bound the wrong answers checked in WrongAnswersStayNearTheRightOne:
		// within 10 of the right answer and no more than 50.
		Assert.Equal(50, m.MaximumAdditionRange);
		Assert.Equal(10, m.OffsetWrongAnswers);
	}

	[Fact]
	public void FindOperatorPutsTheRightOperatorAtItsIndex()
	{
		MathEquations m = new MathEquations(5);
		for (int i = 0; i < 100; i++)
		{
			m.GenerateEquation(MathEquations.EXPRESSION.Find_Operator, 2, 0);
			Assert.Contains(" _ ", m.GetEquation());
			Assert.Equal(m.GetXVaribale() + " _ " + m.GetYVaribale() + " = " + m.GetZVaribale(), m.GetEquation());
			// The operator choices must hold the equation's own operator at RightAnswerIndex, the
			// same index the player's pick is compared against.
			Assert.Equal(m.GetEquationOperator(), m.GetWrongOperators()[m.RightAnswerIndex]);
		}
	}

	[Fact]
	public void EachMissingPartHasItsString()
	{
		MathEquations m = new MathEquations(1);
		m.GenerateEquation(MathEquations.EXPRESSION.Find_X);
		string op = m.GetEquationOperator();
		// The blank "_" is joined straight to the operator, whose own spaces separate it, for
		// example "_ + 3 = 5".
		Assert.Equal("_" + op + m.GetYVaribale() + " = " + m.GetZVaribale(), m.GetEquation());
		m.GenerateEquation(MathEquations.EXPRESSION.Find_Y);
		Assert.Equal(m.GetXVaribale() + m.GetEquationOperator() + "_ = " + m.GetZVaribale(), m.GetEquation());
		m.GenerateEquation(MathEquations.EXPRESSION.Find_Z);
		Assert.Equal(m.GetXVaribale() + m.GetEquationOperator() + m.GetYVaribale() + " = _", m.GetEquation());
		m.AllowFractions = true;
		m.GenerateEquation(MathEquations.EXPRESSION.Find_X);
		// With fractions allowed, the X part is shown as a fraction, so the string starts with
		// "x/".
		Assert.StartsWith("x/", m.GetEquation());
		// Fractions: + and - share one denominator, and no denominator or divisor is zero.
		MathEquations f = new MathEquations(6);
		f.AllowFractions = true;
		for (int i = 0; i < 400; i++)
		{
			// Odd iterations allow negatives and even ones do not, so both settings are covered
			// across the 400 draws.
			f.AllowNegatives = i % 2 == 1;
			f.GenerateEquation(MathEquations.EXPRESSION.Find_Operator);
			string e = f.GetEquation();
			Assert.DoesNotContain(0, new[] { f.GetXDenominator(), f.GetYDenominator(), f.GetZDenominator() });
			if (f.GetEquationOperator() == " ÷ ") Assert.True(f.GetYVaribale() != 0, e);
			if (f.GetEquationOperator() == " + " || f.GetEquationOperator() == " - ")
				Assert.True(f.GetXDenominator() == f.GetZDenominator() && f.GetYDenominator() == f.GetZDenominator(), e);
		}
	}

	[Fact]
	public void WrongAnswersStayNearTheRightOne()
	{
		MathEquations m = new MathEquations(2);
		for (int i = 0; i < 100; i++)
		{
			// The third argument sets the slot of the right answer, so answers[2] must be Z and
			// every other slot a distinct wrong value.
			m.GenerateEquation(MathEquations.EXPRESSION.Find_Z, 4, 2);
			int[] answers = m.GetWrongAnswers();
			Assert.Equal(m.GetZVaribale(), answers[2]);
			for (int j = 0; j < 4; j++)
			{
				if (j == 2) continue;
				Assert.NotEqual(m.GetZVaribale(), answers[j]);
				// A wrong answer must lie within OffsetWrongAnswers (10 at grade 2) of Z and
				// inside 0 to 50. For Z = 45, that allows 35 to 50, never 45.
				Assert.InRange(answers[j], m.GetZVaribale() - 10, m.GetZVaribale() + 10);
				Assert.InRange(answers[j], 0, 50);
			}
		}
		// The part left out stays in range, with or without negatives, so its wrong answers exist.
		m = new MathEquations(1);
		for (int i = 0; i < 300; i++)
		{
			m.AllowNegatives = i % 2 == 1;
			m.GenerateEquation();
			Assert.InRange(m.GetXVaribale(), m.AllowNegatives ? -10 : 0, 10);
			// Nothing is asserted here; the loop passes as long as this call returns for each
			// generated X.
			m.GenerateWrongAnswers(MathEquations.EXPRESSION.Find_X, 3, 0);
		}
	}

	[Fact]
	public void SettersCorrectBadValues()
	{
		// Each setter replaces a value that is out of range instead of keeping it. For example, a
		// minimum of -5 becomes 0 and a maximum common denominator of 1 becomes 2.
		MathEquations m = new MathEquations();
		m.MinimumAdditionRange = -5;
		Assert.Equal(0, m.MinimumAdditionRange);
		m.MaximumAdditionRange = 0;
		Assert.Equal(1, m.MaximumAdditionRange);
		m.MinimumCommonDenominator = 0;
		Assert.Equal(1, m.MinimumCommonDenominator);
		m.MaximumCommonDenominator = 1;
		Assert.Equal(2, m.MaximumCommonDenominator);
		m.MinimumMultiplier = -1;
		Assert.Equal(0, m.MinimumMultiplier);
		m.MaximumMultiplier = 0;
		Assert.Equal(1, m.MaximumMultiplier);
		m.OffsetWrongAnswers = 0;
		Assert.Equal(3, m.OffsetWrongAnswers);
		// Setting the offset to 0 also logs a warning, which is read back from m_output.
		Assert.Contains("Warning: The Offset cannot be 0! Reassigned to 3.", m_output.ToString());
	}

	[Fact]
	public void WrongOperatorsRepeatNeitherTheRightOneNorEachOther()
	{
		MathEquations m = new MathEquations(6);
		for (int i = 0; i < 200; i++)
		{
			// i % 4 moves the right operator through slots 0 to 3. A set of size 4 then proves
			// that no choice repeats.
			string[] choices = m.GenerateWrongOperators(4, i % 4);
			Assert.Equal(4, new HashSet<string>(choices).Count);
			Assert.Equal(m.GetEquationOperator(), choices[i % 4]);
			// Without an index the class picks the slot itself, and the test reads it back through
			// RightAnswerIndex.
			choices = m.GenerateWrongOperators(3);
			Assert.Equal(3, new HashSet<string>(choices).Count);
			Assert.Equal(m.GetEquationOperator(), choices[m.RightAnswerIndex]);
		}
	}
}
