/*
 * Generates random whole-number or fraction arithmetic equations and the multiple-choice options
 * for a quiz. A constructor fills one shared EquationProperties instance with number ranges,
 * fraction and negative flags and the number of operators allowed. The grade constructor picks
 * these settings from a grade number; the default constructor uses fixed ones. GenerateEquation
 * draws the operator and the three operands into that shared state and formats the equation
 * string. The overloads then blank one part of the string, or first build an int or operator
 * choice array around the stored operands. Because every method reads and overwrites the same
 * fields, the accessors only reflect the most recent generate call.
 */
using UnityEngine;

public class MathEquations
{
    //List of Possible Expressions
    public enum EXPRESSION
    {
        /// <summary>
        /// Chooses which part of the equation is replaced by a placeholder. Find_X blanks the left
        /// operand, Find_Y the right operand, Find_Z the result and Find_Operator the symbol
        /// between the operands.
        /// </summary>
        Find_X,
        Find_Y,
        Find_Z,
        Find_Operator,
    }
    /// <summary>
    /// Holds all per-instance state. The first group of fields is the last generated equation and
    /// its choice arrays. The second group is the ranges and flags the generators draw from, and
    /// the default values below apply to any field a constructor does not set.
    /// </summary>
    private class EquationProperties
    {
        /// <summary>
        /// Only the grade constructor assigns this. Instances made with the default constructor
        /// keep 1.
        /// </summary>
        public int MathGradeLevel = 1;
        /// <summary>
        /// These defaults match the default equation string, so the getters are consistent with
        /// each other before the first GenerateEquation call.
        /// </summary>
        public int m_Xvar = 1;
        public int m_Yvar = 1;
        public int m_Zvar = 2;
        public string m_Operator = " + ";

        /// <summary>
        /// The denominators are written only on fraction paths. Whole-number generation leaves them
        /// at 1 or at whatever the last fraction equation set.
        /// </summary>
        public int m_XDenominator = 1;
        public int m_YDenominator = 1;
        public int m_ZDenominator = 1;

        /// <summary>
        /// GenerateEquation draws its operator from 1 up to this value: 2 allows + and -, 3 adds ×,
        /// 4 adds ÷. Values above 4 select no case, so the previous equation stays in place.
        /// </summary>
        public int m_nNumberOfOperations = 2;
        /// <summary>
        /// GetEquation returns this string until the first generate call replaces it.
        /// </summary>
        public string m_EquationString = "1 + 1 = 2";

        /// <summary>
        /// Both arrays stay null until the matching Generate method runs. Each call replaces them
        /// with a fresh array.
        /// </summary>
        public int[] WrongAnswers ;
        public string[] WrongOperators;
        /// <summary>
        /// Slot in WrongAnswers or WrongOperators that holds the correct value. The generate
        /// methods set it, and the public property can overwrite it without touching the arrays.
        /// </summary>
        public int RightAnswerIndex;

        /// <summary>
        /// The addition bounds limit operands and results for + and -, and they also bound every
        /// option in WrongAnswers. The multiplier bounds limit the factors, divisors and fraction
        /// denominators for × and ÷.
        /// </summary>
        public int MinimumAdditionRange = 1;
        public int MaximumAdditionRange = 10;
        public int MinimumCommonDenominator = 1;
        public int MaximumCommonDenominator = 6;
        public int MinimumMultiplier = 0;
        public int MaximumMultiplier = 5;
        /// <summary>
        /// Largest distance, in either direction, between a wrong answer and the correct one.
        /// </summary>
        public int OffsetOfWrongAnswer = 3;

        public bool AllowFractions = false;
        public bool AllowNegatives = false;
    }

    // Getting/Setting Random Equation Varibables
    private EquationProperties _Properties;
    #region Constructors
    //Default Constructor to allow our limited int. range for 1 + 1 = 2 expressions.
    public MathEquations()
    {
        // The default constructor writes fields directly, so none of the property setter checks
        // apply here. For example, the maximum and minimum common denominator are both 1, which
        // the MaximumCommonDenominator setter would turn into 2. It sets up + and - only, with
        // every operand and result in 0..10.
        _Properties = new EquationProperties();

        _Properties.MinimumAdditionRange = 0;
        _Properties.MaximumAdditionRange = 10;

        _Properties.MinimumCommonDenominator = 1;
        _Properties.MaximumCommonDenominator = 1;

        _Properties.MinimumMultiplier = 0;
        _Properties.MaximumMultiplier = 0;

        _Properties.OffsetOfWrongAnswer = 4;

        _Properties.m_nNumberOfOperations = 2;

        _Properties.AllowFractions = false;
        _Properties.AllowNegatives = false;
    }

    //Constructor takes in an int and defaualts formatting off the U.S Common Core grades
    public MathEquations(int GradeToLoad)
    {
        // The grade constructor sets the shared minimums, and the switch below sets the maximums,
        // the wrong-answer offset and how many operators may appear. Like the default constructor,
        // it bypasses the property setters.
        _Properties = new EquationProperties();

        _Properties.MathGradeLevel = GradeToLoad;

        _Properties.MinimumAdditionRange = 0;
        _Properties.MinimumCommonDenominator = 1;
        _Properties.MinimumMultiplier = 0;

        _Properties.AllowFractions = false;
        _Properties.AllowNegatives = false;

        // A grade outside 1 to 6 matches no case. MathGradeLevel still stores the number, but the
        // remaining fields keep the class defaults: addition maximum 10, denominator maximum 6,
        // multiplier maximum 5, offset 3 and two operations.
        switch(GradeToLoad)
        {
            case 1:
                _Properties.MaximumAdditionRange = 10;
                _Properties.MaximumCommonDenominator = 1;
                _Properties.MaximumMultiplier = 0;
                _Properties.OffsetOfWrongAnswer = 4;
                _Properties.m_nNumberOfOperations = 2;
                break;
            // Grades 1 and 2 leave the maximum multiplier at 0, which is harmless because they
            // allow only + and -, so the multiplier range is never read.
            case 2:
                _Properties.MaximumAdditionRange = 50;
                _Properties.MaximumCommonDenominator = 1;
                _Properties.MaximumMultiplier = 0;
                _Properties.OffsetOfWrongAnswer = 10;
                _Properties.m_nNumberOfOperations = 2;
                break;
            case 3:
                _Properties.MaximumAdditionRange = 200;
                _Properties.MaximumCommonDenominator = 6;
                _Properties.MaximumMultiplier = 7;
                _Properties.OffsetOfWrongAnswer = 30;
                _Properties.m_nNumberOfOperations = 2;
                break;
            // From grade 4, × is allowed (three operations). Grade 6 adds ÷ with four.
            case 4:
                _Properties.MaximumAdditionRange = 300;
                _Properties.MaximumCommonDenominator = 8;
                _Properties.MaximumMultiplier = 12;
                _Properties.OffsetOfWrongAnswer = 50;
                _Properties.m_nNumberOfOperations = 3;
                break;
            case 5:
                _Properties.MaximumAdditionRange = 500;
                _Properties.MaximumCommonDenominator = 8;
                _Properties.MaximumMultiplier = 15;
                _Properties.OffsetOfWrongAnswer = 70;
                _Properties.m_nNumberOfOperations = 3;
                break;
            case 6:
                _Properties.MaximumAdditionRange = 1000;
                _Properties.MaximumCommonDenominator = 300;
                _Properties.MaximumMultiplier = 20;
                _Properties.OffsetOfWrongAnswer = 150;
                _Properties.m_nNumberOfOperations = 4;
                break;

        }
    }
    #endregion Constructors

    #region Accessors
    public int MathGradeLevel() { return _Properties.MathGradeLevel; }
    public int[] GetWrongAnswers() { return _Properties.WrongAnswers; }
    public string[] GetWrongOperators() { return _Properties.WrongOperators; }
    public int GetXVaribale() { return _Properties.m_Xvar; }
    public int GetXDenominator() { return _Properties.m_XDenominator; }
    public int GetYVaribale() { return _Properties.m_Yvar; }
    public int GetYDenominator() { return _Properties.m_YDenominator; }
    public int GetZVaribale() { return _Properties.m_Zvar; }
    public int GetZDenominator() { return _Properties.m_ZDenominator; }
    public string GetEquationOperator() { return _Properties.m_Operator; }
    public int GetNumberOfEquations() { return _Properties.m_nNumberOfOperations; }
    public string GetEquation() { return _Properties.m_EquationString; }
    #endregion
    
    #region Mutators

    /// <summary>
    /// Setting this only changes the stored index. It does not move values inside WrongAnswers or
    /// WrongOperators, so the arrays and the index can disagree until the next Generate call.
    /// </summary>
    public int RightAnswerIndex      //Use for randomzing multiple random choice answers
    { 
        get { return _Properties.RightAnswerIndex; } 
        set { _Properties.RightAnswerIndex = value; }
    }

    public int MinimumAdditionRange
    {
        get { return _Properties.MinimumAdditionRange; }
        set
        {
            // A negative value is replaced by 0 and a warning is logged. Negative operands come
            // from AllowNegatives instead, and that branch does not read this minimum.
            if (value < 0)
            {
                Debug.LogWarning("The Minimum Addition Range cannot be a negative number! Reassigned to 0!  For negatives, set AllowNegatives to true.");
                _Properties.MinimumAdditionRange = 0;
            }
            else { _Properties.MinimumAdditionRange = value; }
        }
    }

    public int MaximumAdditionRange
    {
        get { return _Properties.MaximumAdditionRange; }
        set
        {
            // The check compares against the minimum as it is at the moment of the call, so set
            // the minimum first. For example, with minimum 20, setting 15 stores 21, and raising
            // the minimum afterwards does not re-check the maximum.
            if (value <= _Properties.MinimumAdditionRange)
            {
                Debug.LogWarning("Maximum Addition Range must be larger that the Minimum! Reassigned to +1!");
                _Properties.MaximumAdditionRange = _Properties.MinimumAdditionRange + 1;
                
            }
            else { _Properties.MaximumAdditionRange = value; }
        }
    }

    public int MinimumCommonDenominator
    {
        get { return _Properties.MinimumCommonDenominator; }
        set
        {
            // Only zero is rejected and replaced by 1. Negative minimums are accepted unchanged.
            if (value == 0)
            {
                Debug.LogWarning("Minimum Common Denominator cannot be a value of 0! Reassigned a value of 1");
                _Properties.MinimumCommonDenominator = 1;
            }
            else { _Properties.MinimumCommonDenominator = value; }
        }
    }

    public int MaximumCommonDenominator
    {
        get { return _Properties.MaximumCommonDenominator; }
        set
        {
            // Equal values are rejected as well. With minimum 1, assigning 1 stores 2, so a range
            // holding a single denominator cannot be set through this property.
            if (value <= _Properties.MinimumCommonDenominator)
            {
                Debug.LogWarning("Maximum Common Denominator must be larger than the Minimum! Reassigned a value of +1");
                _Properties.MaximumCommonDenominator = _Properties.MinimumCommonDenominator + 1;
            }
            else { _Properties.MaximumCommonDenominator = value; }
        }
    }

    public int MinimumMultiplier
    {
        get { return _Properties.MinimumMultiplier; }
        set
        {
            // Like the addition minimum, a negative value becomes 0. The negative-number branch of
            // GenerateEquation ignores this minimum.
            if (value < 0)
            {
                Debug.LogWarning("The Minimum Multiplier cannot be a negative number! Reassigned to 0!  For negatives, set AllowNegatives to true.");
                _Properties.MinimumMultiplier = 0;
            }
            else { _Properties.MinimumMultiplier = value; }
        }
    }

    public int MaximumMultiplier
    {
        get { return _Properties.MaximumMultiplier; }
        set
        {
            // A value at or below the current minimum becomes the minimum plus 1. For example,
            // with minimum 2, assigning 2 stores 3.
            if (value <= _Properties.MinimumMultiplier)
            {
                Debug.LogWarning("The Maximum Multiplier must be greater than the Minimum!  Reassigned to +1!");
                _Properties.MaximumMultiplier = _Properties.MinimumMultiplier + 1;
            }
            else { _Properties.MaximumMultiplier = value; }
        }
    }

    public int OffsetWrongAnswers
    {
        get { return _Properties.OffsetOfWrongAnswer; }
        set
        {
            // Zero and negative offsets fall back to 3, because an offset of 0 would leave no
            // candidate other than the correct answer.
            if (value <= 0)
            {
                Debug.LogWarning("The Offset cannot be 0! Reassigned to 3.");
                _Properties.OffsetOfWrongAnswer = 3;
            }
            else { _Properties.OffsetOfWrongAnswer = value; }
        }
    }

    /// <summary>
    /// Both flags are read at generation time. Changing them between GenerateEquation and a
    /// placeholder overload changes which string format and which wrong-answer range is used.
    /// </summary>
    public bool AllowFractions
    {
        get { return _Properties.AllowFractions; }
        set { _Properties.AllowFractions = value; }
    }

    public bool AllowNegatives
    {
        get { return _Properties.AllowNegatives; }
        set { _Properties.AllowNegatives = value; }
    }
    #endregion Mutators

    #region Public Methods

    /// <summary>
    /// Generates a Simple Equation/strigified expression 
    /// </summary>
    public void GenerateEquation()
    {
        // Unity's integer Random.Range excludes the upper bound, hence the +1. With four
        // operations the result is 1, 2, 3 or 4, matching the case labels below.
        int randomOperator = Random.Range(1, _Properties.m_nNumberOfOperations + 1);

        // In this branch every range is symmetric around zero using only the maximums, so the
        // minimum addition and multiplier settings are not used.
        if(_Properties.AllowNegatives)
        {
            switch (randomOperator)
            {
                case 1:    // + Operator
                    _Properties.m_Operator = " + ";
                    // The result is drawn first, and the left operand is derived so the sum is
                    // exact. For example, with maximum 10, Z = 3 and Y = 7 give X = -4 and "-4 + 7
                    // = 3".
                    _Properties.m_Zvar = Random.Range(-_Properties.MaximumAdditionRange, _Properties.MaximumAdditionRange + 1);
                    // The inner loop redraws Y until X = Z - Y lands inside ±MaximumAdditionRange.
                    // The outer loop then repeats that whole search while both operands are equal,
                    // so equations like "2 + 2 = 4" are never produced here.
                    do
                    {
                        do
                        {
                            _Properties.m_Yvar = Random.Range(-_Properties.MaximumAdditionRange, _Properties.MaximumAdditionRange + 1);
                            _Properties.m_Xvar = _Properties.m_Zvar - _Properties.m_Yvar;
                        }
                        while (_Properties.m_Xvar < -_Properties.MaximumAdditionRange || _Properties.m_Xvar > _Properties.MaximumAdditionRange);
                    } while ( _Properties.m_Xvar == _Properties.m_Yvar);
                    

                    // As fractions, addition and subtraction draw one common denominator for all
                    // three parts, so the numerators keep X + Y = Z.
                    if (!_Properties.AllowFractions)
                    {
                        _Properties.m_EquationString = _Properties.m_Xvar.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + " = " + _Properties.m_Zvar.ToString();

                    }
                    else
                    {
                        // A single draw goes into all three denominators through the chained
                        // assignment. For example, with d = 4 the equation above becomes "-4/4 +
                        // 7/4 = 3/4".
                        _Properties.m_XDenominator = _Properties.m_YDenominator = _Properties.m_ZDenominator = Random.Range(_Properties.MinimumCommonDenominator, _Properties.MaximumCommonDenominator + 1);
                        _Properties.m_EquationString = _Properties.m_Xvar.ToString() + "/" + _Properties.m_XDenominator.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + "/" + _Properties.m_YDenominator.ToString() + " = " + _Properties.m_Zvar.ToString() + "/" + _Properties.m_ZDenominator.ToString();

                    }

                    break;

                case 2:    // - Operator
                    _Properties.m_Operator = " - ";
                    // Z is drawn once, and Y is redrawn until X = Z + Y fits the range, so X - Y =
                    // Z always holds. For example, Z = -2 and Y = 5 give "3 - 5 = -2". Unlike
                    // addition, equal operands are not rejected.
                    _Properties.m_Zvar = Random.Range(-_Properties.MaximumAdditionRange, _Properties.MaximumAdditionRange + 1);
                    do
                    {
                        _Properties.m_Yvar = Random.Range(-_Properties.MaximumAdditionRange, _Properties.MaximumAdditionRange + 1);
                        _Properties.m_Xvar = _Properties.m_Zvar + _Properties.m_Yvar;
                    }
                    while (_Properties.m_Xvar < -_Properties.MaximumAdditionRange || _Properties.m_Xvar > _Properties.MaximumAdditionRange);
                   

                    if (!_Properties.AllowFractions)
                    {
                        _Properties.m_EquationString = _Properties.m_Xvar.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + " = " + _Properties.m_Zvar.ToString();

                    }
                    else
                    {
                        _Properties.m_XDenominator = _Properties.m_YDenominator = _Properties.m_ZDenominator = Random.Range(_Properties.MinimumCommonDenominator, _Properties.MaximumCommonDenominator + 1);
                        _Properties.m_EquationString = _Properties.m_Xvar.ToString() + "/" + _Properties.m_XDenominator.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + "/" + _Properties.m_YDenominator.ToString() + " = " + _Properties.m_Zvar.ToString() + "/" + _Properties.m_ZDenominator.ToString();

                    }

                    break;
                case 3:    // * Operator
                    _Properties.m_Operator = " × ";
                    // Either factor may be 0, but not both at once. The product is computed
                    // afterwards, so it can reach MaximumMultiplier squared.
                    do
                    {
                        _Properties.m_Xvar = Random.Range(-_Properties.MaximumMultiplier, _Properties.MaximumMultiplier + 1);
                        _Properties.m_Yvar = Random.Range(-_Properties.MaximumMultiplier, _Properties.MaximumMultiplier + 1);
                    }
                    while (_Properties.m_Xvar == 0 && _Properties.m_Yvar == 0);
                    // Z is derived from the factors, so the equation is always true. For example,
                    // -3 and 4 give "-3 × 4 = -12".
                    _Properties.m_Zvar = _Properties.m_Xvar * _Properties.m_Yvar;

                    if (!_Properties.AllowFractions)
                    {
                        _Properties.m_EquationString = _Properties.m_Xvar.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + " = " + _Properties.m_Zvar.ToString();

                    }
                    else
                    {
                        // Denominators are drawn from the multiplier range, and the loop rejects
                        // zero so every fraction is defined. They may be negative.
                        do
                        {
                            _Properties.m_XDenominator = Random.Range(-_Properties.MaximumMultiplier, _Properties.MaximumMultiplier + 1);
                            _Properties.m_YDenominator = Random.Range(-_Properties.MaximumMultiplier, _Properties.MaximumMultiplier + 1);
                        }
                        while (_Properties.m_XDenominator == 0 || _Properties.m_YDenominator == 0);
                        // Multiplying the denominators keeps the fraction product exact. For
                        // example, 2/3 × -4/5 gives -8/15, with Z = -8 and a denominator of 15.
                        _Properties.m_ZDenominator = _Properties.m_XDenominator * _Properties.m_YDenominator;

                        _Properties.m_EquationString = _Properties.m_Xvar.ToString() + "/" + _Properties.m_XDenominator.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + "/" + _Properties.m_YDenominator.ToString() + " = " + _Properties.m_Zvar.ToString() + "/" + _Properties.m_ZDenominator.ToString();

                    }

                    break;
                case 4:    // / Operator
                    _Properties.m_Operator = " ÷ ";
                    // Division is built backwards from multiplication so the quotient is always a
                    // whole number. Only the divisor Y must be nonzero; the quotient Z may be 0.
                    if (!_Properties.AllowFractions)
                    {
                        do
                        {
                            _Properties.m_Yvar = Random.Range(-_Properties.MaximumMultiplier, _Properties.MaximumMultiplier + 1);
                            _Properties.m_Zvar = Random.Range(-_Properties.MaximumMultiplier, _Properties.MaximumMultiplier + 1);
                        }
                        while (_Properties.m_Yvar == 0);
                        // For example, Y = 4 and Z = -3 give X = -12 and "-12 ÷ 4 = -3".
                        _Properties.m_Xvar = _Properties.m_Yvar * _Properties.m_Zvar;

                        _Properties.m_EquationString = _Properties.m_Xvar.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + " = " + _Properties.m_Zvar.ToString();

                    }
                    else
                    {
                        do
                        {
                            _Properties.m_Yvar = Random.Range(-_Properties.MaximumMultiplier, _Properties.MaximumMultiplier + 1);
                            _Properties.m_Zvar = Random.Range(-_Properties.MaximumMultiplier, _Properties.MaximumMultiplier + 1);
                        }
                        while (_Properties.m_Yvar == 0);

                        // The divisor and quotient denominators must both be nonzero. The
                        // dividend's denominator is their product.
                        do
                        {
                            _Properties.m_YDenominator = Random.Range(-_Properties.MaximumMultiplier, _Properties.MaximumMultiplier + 1);
                            _Properties.m_ZDenominator = Random.Range(-_Properties.MaximumMultiplier, _Properties.MaximumMultiplier + 1);
                        }
                        while (_Properties.m_YDenominator == 0 || _Properties.m_ZDenominator == 0);
                        // With X = Y·Z over Yd·Zd, dividing by Y/Yd gives Z/Zd. For example, Y =
                        // 2, Yd = 3, Z = 5, Zd = 4 give "10/12 ÷ 2/3 = 5/4".
                        _Properties.m_Xvar = _Properties.m_Yvar * _Properties.m_Zvar;
                        _Properties.m_XDenominator = _Properties.m_YDenominator * _Properties.m_ZDenominator;

                        _Properties.m_EquationString = _Properties.m_Xvar.ToString() + "/" + _Properties.m_XDenominator.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + "/" + _Properties.m_YDenominator.ToString() + " = " + _Properties.m_Zvar.ToString() + "/" + _Properties.m_ZDenominator.ToString();

                    }

                    break;
            }
        }
        else
        {
            // This branch uses the full minimum to maximum ranges, so with the default minimums of
            // 0 no operand or result is negative.
            switch (randomOperator)
            {
                case 1:    // + Operator
                    _Properties.m_Operator = " + ";
                    // The loop redraws Z and Y together until X = Z - Y passes every check in the
                    // condition below. For example, with range 0..10, Z = 7 and Y = 3 give "4 + 3
                    // = 7".
                    do
                    {
                        _Properties.m_Zvar = Random.Range(_Properties.MinimumAdditionRange, _Properties.MaximumAdditionRange + 1);
                        _Properties.m_Yvar = Random.Range(_Properties.MinimumAdditionRange, _Properties.MaximumAdditionRange + 1);
                        _Properties.m_Xvar = _Properties.m_Zvar - _Properties.m_Yvar;
                    }
                    // A draw is rejected when X falls outside the addition range, when the
                    // operands are equal, or when either operand is 0. The result itself may still
                    // be 0 only if the minimum allows it and an operand is negative, which this
                    // range prevents.
                    while (_Properties.m_Xvar < _Properties.MinimumAdditionRange || _Properties.m_Xvar > _Properties.MaximumAdditionRange || 
                           _Properties.m_Xvar == _Properties.m_Yvar || _Properties.m_Xvar == 0 || _Properties.m_Yvar == 0);
                   

                    if (!_Properties.AllowFractions)
                    {
                        _Properties.m_EquationString = _Properties.m_Xvar.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + " = " + _Properties.m_Zvar.ToString();

                    }
                    else
                    {
                        // All three parts share one denominator, as in the negative branch, so
                        // "4/5 + 3/5 = 7/5" keeps the numerator sum.
                        _Properties.m_XDenominator = _Properties.m_YDenominator = _Properties.m_ZDenominator = Random.Range(_Properties.MinimumCommonDenominator, _Properties.MaximumCommonDenominator + 1);
                        _Properties.m_EquationString = _Properties.m_Xvar.ToString() + "/" + _Properties.m_XDenominator.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + "/" + _Properties.m_YDenominator.ToString() + " = " + _Properties.m_Zvar.ToString() + "/" + _Properties.m_ZDenominator.ToString();

                    }

                    break;

                case 2:    // - Operator
                    _Properties.m_Operator = " - ";
                    // Subtraction works the same way with X = Z + Y, and the minuend stays within
                    // MaximumAdditionRange. Example: Z = 3, Y = 6 gives "9 - 6 = 3".
                    do
                    {
                        // The inner loop keeps the minuend X = Z + Y inside the addition range.
                        // The outer loop then rejects equal operands and zero operands, matching
                        // the rules for addition.
                        do
                        {
                            _Properties.m_Zvar = Random.Range(_Properties.MinimumAdditionRange, _Properties.MaximumAdditionRange + 1);
                            _Properties.m_Yvar = Random.Range(_Properties.MinimumAdditionRange, _Properties.MaximumAdditionRange + 1);
                            _Properties.m_Xvar = _Properties.m_Zvar + _Properties.m_Yvar;
                        }
                        while (_Properties.m_Xvar < _Properties.MinimumAdditionRange || _Properties.m_Xvar > _Properties.MaximumAdditionRange);
                    } while ( _Properties.m_Xvar == _Properties.m_Yvar || _Properties.m_Xvar == 0 || _Properties.m_Yvar == 0);

                    if (!_Properties.AllowFractions)
                    {
                        _Properties.m_EquationString = _Properties.m_Xvar.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + " = " + _Properties.m_Zvar.ToString();

                    }
                    else
                    {
                        _Properties.m_XDenominator = _Properties.m_YDenominator = _Properties.m_ZDenominator = Random.Range(_Properties.MinimumCommonDenominator, _Properties.MaximumCommonDenominator + 1);
                        _Properties.m_EquationString = _Properties.m_Xvar.ToString() + "/" + _Properties.m_XDenominator.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + "/" + _Properties.m_YDenominator.ToString() + " = " + _Properties.m_Zvar.ToString() + "/" + _Properties.m_ZDenominator.ToString();

                    }

                    break;
                case 3:    // * Operator
                    _Properties.m_Operator = " × ";
                    // Factors come from the minimum to maximum multiplier range and may be 0, but
                    // not both at once. For example, with range 0..7, 0 and 6 give "0 × 6 = 0".
                    do
                    {
                        _Properties.m_Xvar = Random.Range(_Properties.MinimumMultiplier, _Properties.MaximumMultiplier + 1);
                        _Properties.m_Yvar = Random.Range(_Properties.MinimumMultiplier, _Properties.MaximumMultiplier + 1);
                    }
                    while (_Properties.m_Xvar == 0 && _Properties.m_Yvar == 0);
                    _Properties.m_Zvar = _Properties.m_Xvar * _Properties.m_Yvar;

                    if (!_Properties.AllowFractions)
                    {
                        _Properties.m_EquationString = _Properties.m_Xvar.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + " = " + _Properties.m_Zvar.ToString();

                    }
                    else
                    {
                        // Denominators that equal 0 are redrawn. With a minimum multiplier of 0,
                        // this loop needs the maximum multiplier to be at least 1.
                        do
                        {
                            _Properties.m_XDenominator = Random.Range(_Properties.MinimumMultiplier, _Properties.MaximumMultiplier + 1);
                            _Properties.m_YDenominator = Random.Range(_Properties.MinimumMultiplier, _Properties.MaximumMultiplier + 1);
                        }
                        while (_Properties.m_XDenominator == 0 || _Properties.m_YDenominator == 0);
                        _Properties.m_ZDenominator = _Properties.m_XDenominator * _Properties.m_YDenominator;

                        _Properties.m_EquationString = _Properties.m_Xvar.ToString() + "/" + _Properties.m_XDenominator.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + "/" + _Properties.m_YDenominator.ToString() + " = " + _Properties.m_Zvar.ToString() + "/" + _Properties.m_ZDenominator.ToString();

                    }

                    break;
                case 4:    // / Operator
                    _Properties.m_Operator = " ÷ ";
                    if (!_Properties.AllowFractions)
                    {
                        // Y is redrawn until nonzero so the division is defined, and X = Y·Z makes
                        // it exact. For example, Y = 3 and Z = 7 give "21 ÷ 3 = 7".
                        do
                        {
                            _Properties.m_Yvar = Random.Range(_Properties.MinimumMultiplier, _Properties.MaximumMultiplier + 1);
                            _Properties.m_Zvar = Random.Range(_Properties.MinimumMultiplier, _Properties.MaximumMultiplier + 1);
                        }
                        while (_Properties.m_Yvar == 0);
                        _Properties.m_Xvar = _Properties.m_Yvar * _Properties.m_Zvar;

                        _Properties.m_EquationString = _Properties.m_Xvar.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + " = " + _Properties.m_Zvar.ToString();

                    }
                    else
                    {
                        // Fraction division follows the same order as the negative branch:
                        // operands first, then nonzero denominators, then the dividend's numerator
                        // and denominator derived as products.
                        do
                        {
                            _Properties.m_Yvar = Random.Range(_Properties.MinimumMultiplier, _Properties.MaximumMultiplier + 1);
                            _Properties.m_Zvar = Random.Range(_Properties.MinimumMultiplier, _Properties.MaximumMultiplier + 1);
                        }
                        while (_Properties.m_Yvar == 0);

                        do
                        {
                            _Properties.m_YDenominator = Random.Range(_Properties.MinimumMultiplier, _Properties.MaximumMultiplier + 1);
                            _Properties.m_ZDenominator = Random.Range(_Properties.MinimumMultiplier, _Properties.MaximumMultiplier + 1);
                        }
                        while (_Properties.m_YDenominator == 0 || _Properties.m_ZDenominator == 0);
                        _Properties.m_Xvar = _Properties.m_Yvar * _Properties.m_Zvar;
                        _Properties.m_XDenominator = _Properties.m_YDenominator * _Properties.m_ZDenominator;

                        _Properties.m_EquationString = _Properties.m_Xvar.ToString() + "/" + _Properties.m_XDenominator.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + "/" + _Properties.m_YDenominator.ToString() + " = " + _Properties.m_Zvar.ToString() + "/" + _Properties.m_ZDenominator.ToString();

                    }

                    break;
            }
        }
    }

    /// <summary>
    ///  Generates a Simple Expression with the x as the solved for answer. (Use GetEquation as string, and x as int for solve views)  
    /// </summary>
    public void GenerateEquation(EXPRESSION _TypeOfAnswerMissing)
    {
        // A fresh equation is generated first, so the placeholder always hides a value from the
        // current draw. The hidden value stays readable through GetXVaribale, GetYVaribale,
        // GetZVaribale or GetEquationOperator for checking the answer.
        GenerateEquation();
        // Fraction strings mark the missing numerator with "x" and keep its denominator visible.
        // Whole-number strings use "_" in place of the whole value.
        if (_Properties.AllowFractions)
        {
            switch (_TypeOfAnswerMissing)
            {
                case EXPRESSION.Find_X:

                    // Only the numerator is hidden. For example, "x/4 + 7/4 = 3/4" still shows
                    // that the missing fraction has denominator 4.
                    _Properties.m_EquationString = "x" + "/" + _Properties.m_XDenominator.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() 
                                                 + "/" + _Properties.m_YDenominator.ToString() + " = " + _Properties.m_Zvar.ToString() + "/" + _Properties.m_ZDenominator.ToString();
                    
                    break;
                case EXPRESSION.Find_Y:
                    _Properties.m_EquationString = _Properties.m_Xvar.ToString() + "/" + _Properties.m_XDenominator.ToString() + _Properties.m_Operator 
                                                 + "x" + "/" + _Properties.m_YDenominator.ToString() + " = " + _Properties.m_Zvar.ToString() + "/" 
                                                 + _Properties.m_ZDenominator.ToString();

                    break;
                case EXPRESSION.Find_Z:
                    _Properties.m_EquationString = _Properties.m_Xvar.ToString() + "/" + _Properties.m_XDenominator.ToString() + _Properties.m_Operator 
                                                 + _Properties.m_Yvar.ToString() + "/" + _Properties.m_YDenominator.ToString() + " = "  + "x" + "/" + _Properties.m_ZDenominator.ToString();
                    break;

                case EXPRESSION.Find_Operator:

                    // For a missing operator, the symbol is replaced by " _ " while both operands
                    // and the result stay visible.
                    _Properties.m_EquationString = _Properties.m_Xvar.ToString() + "/" + _Properties.m_XDenominator.ToString() + " _ " + _Properties.m_Yvar.ToString()
                                                 + "/" + _Properties.m_YDenominator.ToString() + " = " + _Properties.m_Zvar.ToString() + "/" + _Properties.m_ZDenominator.ToString();
                break;
            }
        }
        else
        {
            switch (_TypeOfAnswerMissing)
            {
                case EXPRESSION.Find_X:
                    // For example, "_ + 3 = 7" hides X = 4, which GetXVaribale still returns.
                    _Properties.m_EquationString = "_" + _Properties.m_Operator + _Properties.m_Yvar.ToString() + " = " + _Properties.m_Zvar.ToString();

                    break;

                case EXPRESSION.Find_Y:
                    _Properties.m_EquationString = _Properties.m_Xvar.ToString() + _Properties.m_Operator + "_" + " = " + _Properties.m_Zvar.ToString();

                    break;

                case EXPRESSION.Find_Z:
                    _Properties.m_EquationString = _Properties.m_Xvar.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + " = " + "_";
                    break;

                case EXPRESSION.Find_Operator:
                    _Properties.m_EquationString = _Properties.m_Xvar.ToString() + " _ " + _Properties.m_Yvar.ToString() + " = " + _Properties.m_Zvar.ToString();
                    break;
            }
        }
    }

    /// <summary>
    /// Generates a Simple Expression with the x as the solved for answer and a number offsets all the answers in the 
    /// ang member array by +-a random _randoffset number up to a user choice number
    /// (Use int[] and string. GetEquation as string, and x as int for solve views)
    /// </summary>
    public void GenerateEquation(EXPRESSION _TypeOfAnswerMissing, int NumberOfWrongAnswersToCreate, int _rightAnswerIndex)
    {
        // The order matters here. The equation must exist before choices are built around its
        // operands, and the string is formatted last because the choice generators do not change
        // it.
        GenerateEquation();
        // A missing operator needs string options; any missing number needs int options. The
        // caller's index is passed on in both cases, so RightAnswerIndex ends up equal to
        // _rightAnswerIndex.
        if (_TypeOfAnswerMissing == EXPRESSION.Find_Operator)
        {
            GenerateWrongOperators(NumberOfWrongAnswersToCreate, _rightAnswerIndex);
        }
        else
        {
            GenerateWrongAnswers(_TypeOfAnswerMissing, NumberOfWrongAnswersToCreate, _rightAnswerIndex);
        }

        // The placeholder formatting below repeats the two-argument overload. Any change to one
        // format should be made in both places to keep the output the same.
        if (_Properties.AllowFractions)
        {
            switch (_TypeOfAnswerMissing)
            {
                case EXPRESSION.Find_X:

                    _Properties.m_EquationString = "x" + "/" + _Properties.m_XDenominator.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString()
                                                 + "/" + _Properties.m_YDenominator.ToString() + " = " + _Properties.m_Zvar.ToString() + "/" + _Properties.m_ZDenominator.ToString();

                    break;
                case EXPRESSION.Find_Y:
                    _Properties.m_EquationString = _Properties.m_Xvar.ToString() + "/" + _Properties.m_XDenominator.ToString() + _Properties.m_Operator
                                                 + "x" + "/" + _Properties.m_YDenominator.ToString() + " = " + _Properties.m_Zvar.ToString() + "/"
                                                 + _Properties.m_ZDenominator.ToString();

                    break;
                case EXPRESSION.Find_Z:
                    _Properties.m_EquationString = _Properties.m_Xvar.ToString() + "/" + _Properties.m_XDenominator.ToString() + _Properties.m_Operator
                                                 + _Properties.m_Yvar.ToString() + "/" + _Properties.m_YDenominator.ToString() + " = " + "x" + "/" + _Properties.m_ZDenominator.ToString();
                    break;

                case EXPRESSION.Find_Operator:

                    _Properties.m_EquationString = _Properties.m_Xvar.ToString() + "/" + _Properties.m_XDenominator.ToString() + " _ " + _Properties.m_Yvar.ToString()
                                                 + "/" + _Properties.m_YDenominator.ToString() + " = " + _Properties.m_Zvar.ToString() + "/" + _Properties.m_ZDenominator.ToString();
                    break;
            }
        }
        else
        {
            switch (_TypeOfAnswerMissing)
            {
                case EXPRESSION.Find_X:
                    _Properties.m_EquationString = "_" + _Properties.m_Operator + _Properties.m_Yvar.ToString() + " = " + _Properties.m_Zvar.ToString();
                    Debug.Log("Got Here");
                    break;

                case EXPRESSION.Find_Y:
                    _Properties.m_EquationString = _Properties.m_Xvar.ToString() + _Properties.m_Operator + "_" + " = " + _Properties.m_Zvar.ToString();

                    break;

                case EXPRESSION.Find_Z:
                    _Properties.m_EquationString = _Properties.m_Xvar.ToString() + _Properties.m_Operator + _Properties.m_Yvar.ToString() + " = " + "_";
                    break;

                case EXPRESSION.Find_Operator:
                    _Properties.m_EquationString = _Properties.m_Xvar.ToString() + " _ " + _Properties.m_Yvar.ToString() + " = " + _Properties.m_Zvar.ToString();
                    break;
            }
        }
    }

    /// <summary>
    /// Creates an array of integers for one of the solvable variables (either x, y, or z, but not the operator) to be used with 
    /// multiple answer choice views.  (Use later with mutator RightAnswerIndex) 
    /// </summary>
    public int[] GenerateWrongAnswers(EXPRESSION _TypeOfAnswerMissing, int NumberOfWrongAnswersToCreate)
    {
        // The array length counts the correct answer as well. For example, 4 gives three
        // distractors plus the answer at RightAnswerIndex.
        _Properties.WrongAnswers = new int[NumberOfWrongAnswersToCreate];
        // The correct answer's slot is chosen uniformly from 0 to N-1 and stored, so callers can
        // read it back through RightAnswerIndex.
        int _randRightIndex = Random.Range(0, NumberOfWrongAnswersToCreate);
        _Properties.RightAnswerIndex = _randRightIndex;

        // Candidates are bounded by ±MaximumAdditionRange when negatives are allowed and by the
        // minimum to maximum addition range otherwise. This addition range applies even when the
        // equation used × or ÷.
        if(_Properties.AllowNegatives)
        {
            switch (_TypeOfAnswerMissing)
            {
                case EXPRESSION.Find_X:

                    for (int i = 0; i < NumberOfWrongAnswersToCreate; i++)
                    {
                        do
                        {
                            // Each slot starts as the correct value plus a random shift in
                            // ±OffsetOfWrongAnswer. Shifts of 0 and out-of-range results are
                            // redrawn. Slots are checked only against the correct value, not
                            // against each other, so two distractors can be equal.
                            _Properties.WrongAnswers[i] = _Properties.m_Xvar + Random.Range(-_Properties.OffsetOfWrongAnswer, _Properties.OffsetOfWrongAnswer + 1);
                        }
                        while (_Properties.WrongAnswers[i] == _Properties.m_Xvar || _Properties.WrongAnswers[i] < -_Properties.MaximumAdditionRange || 
                               _Properties.WrongAnswers[i] > _Properties.MaximumAdditionRange);
                    }
                    // Every slot, including this one, was filled with a distractor first, and this
                    // line then overwrites the chosen slot with the correct value.
                    _Properties.WrongAnswers[_randRightIndex] = _Properties.m_Xvar;

                    break;

                case EXPRESSION.Find_Y:

                    for (int i = 0; i < NumberOfWrongAnswersToCreate; i++)
                    {
                        do
                        {
                            _Properties.WrongAnswers[i] = _Properties.m_Yvar + Random.Range(-_Properties.OffsetOfWrongAnswer, _Properties.OffsetOfWrongAnswer + 1);
                        }
                        while (_Properties.WrongAnswers[i] == _Properties.m_Yvar || _Properties.WrongAnswers[i] < -_Properties.MaximumAdditionRange ||
                               _Properties.WrongAnswers[i] > _Properties.MaximumAdditionRange);
                    }
                    _Properties.WrongAnswers[_randRightIndex] = _Properties.m_Yvar;

                    break;

                case EXPRESSION.Find_Z:
                    for (int i = 0; i < NumberOfWrongAnswersToCreate; i++)
                    {
                        do
                        {
                            _Properties.WrongAnswers[i] = _Properties.m_Zvar + Random.Range(-_Properties.OffsetOfWrongAnswer, _Properties.OffsetOfWrongAnswer + 1);
                        }
                        while (_Properties.WrongAnswers[i] == _Properties.m_Zvar || _Properties.WrongAnswers[i] < -_Properties.MaximumAdditionRange ||
                               _Properties.WrongAnswers[i] > _Properties.MaximumAdditionRange);
                    }
                    _Properties.WrongAnswers[_randRightIndex] = _Properties.m_Zvar;

                    break;

                // No numbers are produced for a missing operator. The returned array is still
                // allocated with zeros, and RightAnswerIndex has already been changed.
                case EXPRESSION.Find_Operator:
                    Debug.LogWarning("Tried generating a (string)WrongOperators array with the (int)WrongAnswers funtion! Use GenerateWrongOperators() instead!");
                    break;
            }
        }
        else
        {
            switch (_TypeOfAnswerMissing)
            {
                case EXPRESSION.Find_X:

                    for (int i = 0; i < NumberOfWrongAnswersToCreate; i++)
                    {
                        do
                        {
                            _Properties.WrongAnswers[i] = _Properties.m_Xvar + Random.Range(-_Properties.OffsetOfWrongAnswer, _Properties.OffsetOfWrongAnswer + 1);
                        }
                        // For example, X = 4 with offset 4 and range 0..10: 4 - 3 = 1 is kept, 4 +
                        // 0 is redrawn as the answer itself, and 4 + 4 = 8 is kept.
                        while (_Properties.WrongAnswers[i] == _Properties.m_Xvar || _Properties.WrongAnswers[i] < _Properties.MinimumAdditionRange || 
                               _Properties.WrongAnswers[i] > _Properties.MaximumAdditionRange);
                    }
                    _Properties.WrongAnswers[_randRightIndex] = _Properties.m_Xvar;

                    break;

                case EXPRESSION.Find_Y:

                    for (int i = 0; i < NumberOfWrongAnswersToCreate; i++)
                    {
                        do
                        {
                            _Properties.WrongAnswers[i] = _Properties.m_Yvar + Random.Range(-_Properties.OffsetOfWrongAnswer, _Properties.OffsetOfWrongAnswer + 1);
                        }
                        while (_Properties.WrongAnswers[i] == _Properties.m_Yvar || _Properties.WrongAnswers[i] < _Properties.MinimumAdditionRange ||
                               _Properties.WrongAnswers[i] > _Properties.MaximumAdditionRange);
                    }
                    _Properties.WrongAnswers[_randRightIndex] = _Properties.m_Yvar;

                    break;

                case EXPRESSION.Find_Z:
                    for (int i = 0; i < NumberOfWrongAnswersToCreate; i++)
                    {
                        do
                        {
                            _Properties.WrongAnswers[i] = _Properties.m_Zvar + Random.Range(-_Properties.OffsetOfWrongAnswer, _Properties.OffsetOfWrongAnswer + 1);
                        }
                        while (_Properties.WrongAnswers[i] == _Properties.m_Zvar || _Properties.WrongAnswers[i] < _Properties.MinimumAdditionRange ||
                               _Properties.WrongAnswers[i] > _Properties.MaximumAdditionRange);
                    }
                    _Properties.WrongAnswers[_randRightIndex] = _Properties.m_Zvar;

                    break;

                case EXPRESSION.Find_Operator:
                    Debug.LogWarning("Tried generating a (string)WrongOperators array with the (int)WrongAnswers funtion! Use GenerateWrongOperators() instead!");
                    break;
            }
        }
        // The stored array itself is returned, so the caller and GetWrongAnswers share the same
        // instance until the next generate call replaces it.
        return _Properties.WrongAnswers;

    }

    /// <summary>
    /// Creates an array of integers for one of the solvable variables (either x, y, or z, but not the operator) to be used with 
    /// multiple answer choice views.  (Use later with mutator RightAnswerIndex)             
    /// </summary>
    /// <param name="_rightAnswerIndex">-Use with GenerateEquation() _properties.RightAnswerIndex to generate the random setup for you -or- your own int to manipulate for different scenarios</param>
    public int[] GenerateWrongAnswers(EXPRESSION _TypeOfAnswerMissing, int NumberOfWrongAnswersToCreate, int _rightAnswerIndex)
    {
        // This overload matches the one above except that the caller chooses the correct slot
        // instead of a random draw.
        _Properties.WrongAnswers = new int[NumberOfWrongAnswersToCreate];
        _Properties.RightAnswerIndex = _rightAnswerIndex;

        if (_Properties.AllowNegatives)
        {
            switch (_TypeOfAnswerMissing)
            {
                case EXPRESSION.Find_X:

                    for (int i = 0; i < NumberOfWrongAnswersToCreate; i++)
                    {
                        do
                        {
                            _Properties.WrongAnswers[i] = _Properties.m_Xvar + Random.Range(-_Properties.OffsetOfWrongAnswer, _Properties.OffsetOfWrongAnswer + 1);
                        }
                        while (_Properties.WrongAnswers[i] == _Properties.m_Xvar || _Properties.WrongAnswers[i] < -_Properties.MaximumAdditionRange ||
                               _Properties.WrongAnswers[i] > _Properties.MaximumAdditionRange);
                    }
                    // The index must be within 0 to N-1. Any other value throws
                    // IndexOutOfRangeException after all the distractor slots have already been
                    // filled.
                    _Properties.WrongAnswers[_rightAnswerIndex] = _Properties.m_Xvar;

                    break;

                case EXPRESSION.Find_Y:

                    for (int i = 0; i < NumberOfWrongAnswersToCreate; i++)
                    {
                        do
                        {
                            _Properties.WrongAnswers[i] = _Properties.m_Yvar + Random.Range(-_Properties.OffsetOfWrongAnswer, _Properties.OffsetOfWrongAnswer + 1);
                        }
                        while (_Properties.WrongAnswers[i] == _Properties.m_Yvar || _Properties.WrongAnswers[i] < -_Properties.MaximumAdditionRange ||
                               _Properties.WrongAnswers[i] > _Properties.MaximumAdditionRange);
                    }
                    _Properties.WrongAnswers[_rightAnswerIndex] = _Properties.m_Yvar;

                    break;

                case EXPRESSION.Find_Z:
                    for (int i = 0; i < NumberOfWrongAnswersToCreate; i++)
                    {
                        do
                        {
                            _Properties.WrongAnswers[i] = _Properties.m_Zvar + Random.Range(-_Properties.OffsetOfWrongAnswer, _Properties.OffsetOfWrongAnswer + 1);
                        }
                        while (_Properties.WrongAnswers[i] == _Properties.m_Zvar || _Properties.WrongAnswers[i] < -_Properties.MaximumAdditionRange ||
                               _Properties.WrongAnswers[i] > _Properties.MaximumAdditionRange);
                    }
                    _Properties.WrongAnswers[_rightAnswerIndex] = _Properties.m_Zvar;

                    break;

                case EXPRESSION.Find_Operator:
                    // As in the random-index overload, the array stays all zeros and only
                    // RightAnswerIndex is updated.
                    Debug.LogWarning("Tried generating a (string)WrongOperators array with the (int)WrongAnswers funtion! Use GenerateWrongOperators() instead!");
                    break;
            }
        }
        else
        {
            switch (_TypeOfAnswerMissing)
            {
                case EXPRESSION.Find_X:

                    for (int i = 0; i < NumberOfWrongAnswersToCreate; i++)
                    {
                        do
                        {
                            _Properties.WrongAnswers[i] = _Properties.m_Xvar + Random.Range(-_Properties.OffsetOfWrongAnswer, _Properties.OffsetOfWrongAnswer + 1);
                        }
                        while (_Properties.WrongAnswers[i] == _Properties.m_Xvar || _Properties.WrongAnswers[i] < _Properties.MinimumAdditionRange ||
                               _Properties.WrongAnswers[i] > _Properties.MaximumAdditionRange);
                    }
                    _Properties.WrongAnswers[_rightAnswerIndex] = _Properties.m_Xvar;

                    break;

                case EXPRESSION.Find_Y:

                    for (int i = 0; i < NumberOfWrongAnswersToCreate; i++)
                    {
                        do
                        {
                            _Properties.WrongAnswers[i] = _Properties.m_Yvar + Random.Range(-_Properties.OffsetOfWrongAnswer, _Properties.OffsetOfWrongAnswer + 1);
                        }
                        while (_Properties.WrongAnswers[i] == _Properties.m_Yvar || _Properties.WrongAnswers[i] < _Properties.MinimumAdditionRange ||
                               _Properties.WrongAnswers[i] > _Properties.MaximumAdditionRange);
                    }
                    _Properties.WrongAnswers[_rightAnswerIndex] = _Properties.m_Yvar;

                    break;

                case EXPRESSION.Find_Z:
                    for (int i = 0; i < NumberOfWrongAnswersToCreate; i++)
                    {
                        do
                        {
                            _Properties.WrongAnswers[i] = _Properties.m_Zvar + Random.Range(-_Properties.OffsetOfWrongAnswer, _Properties.OffsetOfWrongAnswer + 1);
                        }
                        while (_Properties.WrongAnswers[i] == _Properties.m_Zvar || _Properties.WrongAnswers[i] < _Properties.MinimumAdditionRange ||
                               _Properties.WrongAnswers[i] > _Properties.MaximumAdditionRange);
                    }
                    _Properties.WrongAnswers[_rightAnswerIndex] = _Properties.m_Zvar;

                    break;

                case EXPRESSION.Find_Operator:
                    Debug.LogWarning("Tried generating a (string)WrongOperators array with the (int)WrongAnswers funtion! Use GenerateWrongOperators() instead!");
                    break;
            }
        }
        return _Properties.WrongAnswers;

    }

    /// <summary>
    /// Creates an array of strings for a missing operator below, above, or within equation to be used in multiple choice setups
    /// for grade level 3-5 mathematics. (Use later with RightAnswerIndex)
    /// </summary>
    public string[] GenerateWrongOperators(int NumberOfWrongAnswersToCreate)
    {
        // These checks only log. Execution continues with whatever count was given, and the
        // operator table below holds just four symbols.
        if (NumberOfWrongAnswersToCreate < 2)
        {
            Debug.LogError("Too few answers in the array!  Use at least two (2) wrong answers (correct answer included)");
        }
        else if (NumberOfWrongAnswersToCreate > 4)
        {
            Debug.LogError("Too many answers in the array!  Use at most four (4) wrong answers (correct answer included)");
        }

        // The correct operator's slot is drawn the same way as in GenerateWrongAnswers.
        int _randRightIndex = Random.Range(0, NumberOfWrongAnswersToCreate);
        _Properties.RightAnswerIndex = _randRightIndex;

        // These strings must match the spaced symbols GenerateEquation stores in m_Operator
        // exactly, because the loop below excludes the correct operator by string comparison.
        string[] _allOperators = new string[4];
        _allOperators[0] = " + ";
        _allOperators[1] = " - ";
        _allOperators[2] = " × ";
        _allOperators[3] = " ÷ ";

        _Properties.WrongOperators = new string[NumberOfWrongAnswersToCreate];
        for(int i=0; i < NumberOfWrongAnswersToCreate; i++)
        {
            _Properties.WrongOperators[0] = string.Empty;
        }
        
        for (int i = 0; i < NumberOfWrongAnswersToCreate; i++)
        {
            // The correct slot takes the current operator. Every other slot draws from the table
            // until it gets a symbol that is neither the correct one nor already used.
            if (i == _randRightIndex)
            {
                _Properties.WrongOperators[i] = _Properties.m_Operator;
            }
            else
            {
                int _rand = 0;
                do
                {
                    // After a symbol is used, its table entry is cleared to string.Empty, and the
                    // condition skips empty entries. This gives distinct distractors: with four
                    // options and a correct " × ", the other three slots get " + ", " - " and " ÷
                    // " in random order.
                    _rand = Random.Range(0, 4);
                    _Properties.WrongOperators[i] = _allOperators[_rand];
                }
                while (_Properties.WrongOperators[i] == _Properties.m_Operator || _Properties.WrongOperators[i] == string.Empty);
                _allOperators[_rand] = string.Empty;
            }
        }
        // Like the int version, the stored array is returned and is the same instance
        // GetWrongOperators returns.
        return _Properties.WrongOperators;
    }

    /// <summary>
    /// Creates an array of strings for a missing operator below, above, or within equation to be used in multiple choice setups
    /// for grade level 3-5 mathematics.
    /// </summary>
    /// <param name="_rightAnswerIndex">-Use with GenerateEquation() _properties.RightAnswerIndex to generate the random setup for you -or- your own int to manipulate for different scenarios</param>
    public string[] GenerateWrongOperators(int NumberOfWrongAnswersToCreate, int _rightAnswerIndex)
    {
        if (NumberOfWrongAnswersToCreate < 2)
        {
            Debug.LogError("Too few answers in the array!  Use at least two (2) wrong answers (correct answer included)");
        }
        else if (NumberOfWrongAnswersToCreate > 4)
        {
            Debug.LogError("Too many answers in the array!  Use at most four (4) wrong answers (correct answer included)");
        }
        // The caller's index is stored as given and is not checked against the array length.
        _Properties.RightAnswerIndex = _rightAnswerIndex;


        string[] _allOperators = new string[4];
        _allOperators[0] = " + ";
        _allOperators[1] = " - ";
        _allOperators[2] = " × ";
        _allOperators[3] = " ÷ ";

        _Properties.WrongOperators = new string[NumberOfWrongAnswersToCreate];
        for(int i = 0; i < NumberOfWrongAnswersToCreate; i++)
        {
            _Properties.WrongOperators[0] = string.Empty;
        }

        for (int i = 0; i < NumberOfWrongAnswersToCreate; i++)
        {
            // An index outside 0 to N-1 matches no slot, so every slot gets a distractor and the
            // correct operator does not appear among the options.
            if (i == _rightAnswerIndex)
            {
                _Properties.WrongOperators[i] = _Properties.m_Operator;
            }
            else
            {
                int _rand = 0;
                do
                {
                    _rand = Random.Range(0, 4);
                    _Properties.WrongOperators[i] = _allOperators[_rand];
                }
                while (_Properties.WrongOperators[i] == _Properties.m_Operator || _Properties.WrongOperators[i] == string.Empty);
                // Clearing the used entry keeps distractors distinct, exactly as in the
                // random-index overload.
                _allOperators[_rand] = string.Empty;
            }
        }
        return _Properties.WrongOperators;
    }

    #endregion Public Methods
}
