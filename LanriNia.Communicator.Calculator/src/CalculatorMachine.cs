/*
 * Drives a two-operand calculator as a three-state machine: digits go into the first operand, an
 * operator switches to the second, and evaluation fills the result and shows it. Each public
 * method checks the current state to pick which ValueString it edits. Leaving a shown result
 * normally goes through Reset, which first copies the result into _resultStorage so the next
 * operation can start from it. Memory lives in its own ValueString, which Reset leaves untouched.
 * The Render methods build the display from the operands, the operator and, when shown, the
 * result.
 */
using System;
using System.Linq;

namespace LanriNia.Communicator.Calculator
{
    public class CalculatorMachine
    {
        private CalculatorsState _currentState = CalculatorsState.firstDigit;

        private ValueString _first = new ValueString();
        private ValueString _second = new ValueString();
        private ValueString _memory = new ValueString();
        private ValueString _result = new ValueString();
        /// <summary>
        /// Keeps the last result across Reset. Outside showResult, _result is empty, so a Reset
        /// there leaves this empty too; only the step right after a shown result can chain from it.
        /// </summary>
        private ValueString _resultStorage = new ValueString();
        private OperatorString _currentOperator = new OperatorString(OperatorString.OperatorType.nil);

        /// <summary>
        /// firstDigit edits _first, secondDigit edits _second once an operator is chosen, and
        /// showResult displays _result after evaluation.
        /// </summary>
        private enum CalculatorsState { firstDigit, secondDigit, showResult }

        /// <summary>
        /// Set by DoNegative and cleared by DoDigit, so DoBack can undo a sign change instead of
        /// deleting a digit.
        /// </summary>
        private bool _wasSignLast;

        /// <summary>
        /// The copy into _resultStorage must come before _result.Reset or the result is lost. It
        /// goes through the Value setter, which marks the storage as entered.
        /// </summary>
        private void Reset()
        {
            _resultStorage.Value = _result.Value;
            _first.Reset();
            _second.Reset();
            _result.Reset();
            _currentState = CalculatorsState.firstDigit;
            _currentOperator.Type = OperatorString.OperatorType.nil;
            _wasSignLast = false;
        }

        #region Calls from Form

        public void DoMemorySet()
        {
            switch (_currentState)
            {
                case CalculatorsState.firstDigit:
                    _memory.Value = _first.Value;
                    break;
                case CalculatorsState.secondDigit:
                    _memory.Value = _second.Value;
                    break;
                case CalculatorsState.showResult:
                    _memory.Value = _result.Value;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Adds numerically through AssignValue, so an empty memory counts as zero and a sum of
        /// 10^10 or more shows "INF".
        /// </summary>
        public void DoMemoryPlus()
        {
            switch (_currentState)
            {
                case CalculatorsState.firstDigit:
                    _memory.AssignValue(_memory.EvaluateValue() + _first.EvaluateValue());
                    break;
                case CalculatorsState.secondDigit:
                    _memory.AssignValue(_memory.EvaluateValue() + _second.EvaluateValue());
                    break;
                case CalculatorsState.showResult:
                    _memory.AssignValue(_memory.EvaluateValue() + _result.EvaluateValue());
                    break;
                default:
                    break;
            }
        }

        public void DoMemoryClear()
        {
            _memory.Value = "";
        }

        /// <summary>
        /// An empty memory recalls nothing. In showResult the calculation is reset first, so the
        /// recalled value starts a new first operand.
        /// </summary>
        public void DoMemoryRecall()
        {
            if (_memory.Value != "")
            {
                switch (_currentState)
                {
                    case CalculatorsState.firstDigit:
                        _first.Value = _memory.Value;
                        break;
                    case CalculatorsState.secondDigit:
                        _second.Value = _memory.Value;
                        break;
                    case CalculatorsState.showResult:
                        Reset();
                        _first.Value = _memory.Value;
                        break;
                }
            }
        }

        public void DoDecimal()
        {
            switch (_currentState)
            {
                case CalculatorsState.firstDigit:
                    _first.AppendComma();
                    break;
                case CalculatorsState.secondDigit:
                    _second.AppendComma();
                    break;
                case CalculatorsState.showResult:
                    Reset();
                    _first.AppendComma();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// After a shown result a digit starts a new calculation; the old result survives only in
        /// _resultStorage.
        /// </summary>
        public void DoDigit(int n)
        {
            switch (_currentState)
            {
                case CalculatorsState.firstDigit:
                    _first.AppendDigit("" + n);
                    break;
                case CalculatorsState.secondDigit:
                    _second.AppendDigit("" + n);
                    break;
                case CalculatorsState.showResult:
                    Reset();
                    _first.AppendDigit("" + n);
                    break;
            }
            _wasSignLast = false;
        }

        /// <summary>
        /// In secondDigit with a typed second operand, the pending operation is evaluated first and
        /// its answer becomes the new first operand, so 2 + 3 followed by * leaves "5 *" waiting.
        /// With no second operand the operator is simply replaced.
        /// </summary>
        public void DoOperator(OperatorString.OperatorType op)
        {
            switch (_currentState)
            {
                case CalculatorsState.firstDigit:
                    _currentOperator.Type = op;
                    _currentState = CalculatorsState.secondDigit;
                    break;
                case CalculatorsState.secondDigit:
                    if (_second.Value != "")
                    {
                        // DoEvaluate leaves the answer in _result, and Reset moves it into
                        // _resultStorage before the copy below reads it.
                        DoEvaluate();
                        Reset();
                        _first.Value = _resultStorage.Value;
                        _currentOperator.Type = op;
                        _currentState = CalculatorsState.secondDigit;
                    }
                    else
                        _currentOperator.Type = op;
                    break;
                // Continues from the shown result: Reset stores it and it becomes the first
                // operand.
                case CalculatorsState.showResult:
                    Reset();
                    _first.Value = _resultStorage.Value;
                    _currentOperator.Type = op;
                    _currentState = CalculatorsState.secondDigit;
                    break;
            }
        }

        public void DoNegative()
        {
            switch (_currentState)
            {
                case CalculatorsState.firstDigit:
                    _first.ChangeSign();
                    break;
                case CalculatorsState.secondDigit:
                    _second.ChangeSign();
                    break;
                case CalculatorsState.showResult:
                    Reset();
                    _first.Value = _resultStorage.Value;
                    _first.ChangeSign();
                    break;
            }
            _wasSignLast = true;
        }

        /// <summary>
        /// OneByMe yields 0 for an unentered or "0" operand, which AssignValue shows as "0". In
        /// showResult the previous result is inverted and becomes the new first operand.
        /// </summary>
        public void DoOneOver()
        {
            switch (_currentState)
            {
                case CalculatorsState.firstDigit:
                    _first.AssignValue(_first.OneByMe());
                    break;
                case CalculatorsState.secondDigit:
                    _second.AssignValue(_second.OneByMe());
                    break;
                case CalculatorsState.showResult:
                    Reset();
                    _first.Value = _resultStorage.Value;
                    _first.AssignValue(_first.OneByMe());
                    break;
            }
        }

        public void DoClearAll()
        {
            Reset();
        }

        /// <summary>
        /// Clearing resets everything in firstDigit and only the second operand in secondDigit; a
        /// shown result is left as it is.
        /// </summary>
        public void DoClearCurrentToken()
        {
            switch (_currentState)
            {
                case CalculatorsState.firstDigit:
                    Reset();
                    break;
                case CalculatorsState.secondDigit:
                    _second.Reset();
                    break;
                case CalculatorsState.showResult:
                    break;
            }

        }

        public void DoBack()
        {
            switch (_currentState)
            {
                case CalculatorsState.firstDigit:
                    // Right after a sign change, the sign is toggled back instead of a digit being
                    // removed.
                    if (_wasSignLast)
                    {
                        DoNegative();
                        _wasSignLast = false;
                    }
                    else
                        _first.RemoveLast();
                    break;
                case CalculatorsState.secondDigit:
                    // DoNegative sets the flag again here, so each further Back toggles the sign
                    // once more.
                    if (_wasSignLast)
                    {
                        DoNegative();
                        break;
                    }

                    // With no second operand typed, Back removes the operator and returns to
                    // editing the first operand.
                    if (_second.IsInitiated)
                        _second.RemoveLast();
                    else
                    {
                        _currentOperator.Type = OperatorString.OperatorType.nil;
                        _currentState = CalculatorsState.firstDigit;
                    }
                    break;
                // Discards the shown result and returns to editing the second operand, which keeps
                // its text.
                case CalculatorsState.showResult:
                    _result.Reset();
                    _currentState = CalculatorsState.secondDigit;
                    break;
            }
        }

        /// <summary>
        /// In showResult the stored result divided by 100 becomes the new first operand, so a
        /// result of 50 gives "0.5".
        /// </summary>
        public void DoPercent()
        {
            switch (_currentState)
            {
                case CalculatorsState.firstDigit:
                    _first.AssignValue(_first.MeByHundred());
                    break;
                case CalculatorsState.secondDigit:
                    _second.AssignValue(_second.MeByHundred());
                    break;
                case CalculatorsState.showResult:
                    Reset();
                    _first.AssignValue(_resultStorage.MeByHundred());
                    break;
            }
        }

        /// <summary>
        /// A negative operand gives NaN, which AssignValue shows as "INF"; the same holds for the
        /// stored result in showResult.
        /// </summary>
        public void DoSqrt()
        {
            switch (_currentState)
            {
                case CalculatorsState.firstDigit:
                    _first.AssignValue(_first.SqrtOfMe());
                    break;
                case CalculatorsState.secondDigit:
                    _second.AssignValue(_second.SqrtOfMe());
                    break;
                case CalculatorsState.showResult:
                    Reset();
                    _first.AssignValue(_resultStorage.SqrtOfMe());
                    break;
            }
        }

        /// <summary>
        /// Acts only in secondDigit with an operator set. An empty second operand evaluates as 0,
        /// so "5 +" gives 5. Dividing by zero gives infinity or NaN, both shown as "INF".
        /// </summary>
        public void DoEvaluate()
        {
            if (_currentState == CalculatorsState.secondDigit)
                switch (_currentOperator.Type)
                {
                    case OperatorString.OperatorType.plus:
                        _result.AssignValue(_first.EvaluateValue() + _second.EvaluateValue());
                        _currentState = CalculatorsState.showResult;
                        break;
                    case OperatorString.OperatorType.minus:
                        _result.AssignValue(_first.EvaluateValue() - _second.EvaluateValue());
                        _currentState = CalculatorsState.showResult;
                        break;
                    case OperatorString.OperatorType.multiply:
                        _result.AssignValue(_first.EvaluateValue() * _second.EvaluateValue());
                        _currentState = CalculatorsState.showResult;
                        break;
                    case OperatorString.OperatorType.devide:
                        _result.AssignValue(_first.EvaluateValue() / _second.EvaluateValue());
                        _currentState = CalculatorsState.showResult;
                        break;
                    case OperatorString.OperatorType.nil:
                        break;
                }

        }


        /// <summary>
        /// Builds one line such as "2 + 3 = 5"; the operator symbols carry their own spaces, and
        /// nil adds nothing.
        /// </summary>
        public string Render()
        {
            string displayString;
            displayString = "";
            //1. take arguments
            displayString = _first.Value + _currentOperator.ToString() + _second.Value;

            // 2. if equal sign is clicked "= RES" 
            if (_currentState == CalculatorsState.showResult)
                displayString = displayString + " = " + _result.Value;

            return displayString;
        }

        /// <summary>
        /// Puts the same parts on separate lines: the operator line appears once an operator is
        /// chosen, and the result line only in showResult.
        /// </summary>
        public string RenderTreeLines()
        {
            string displayString;
            displayString = "";
            //1. take arguments
            displayString = _first.Value;
            if (_currentState != CalculatorsState.firstDigit)
                displayString = displayString + "\n" + _currentOperator.ToString() + _second.Value;
            // 2. if equal sign is clicked "= RES" 
            if (_currentState == CalculatorsState.showResult)
                displayString = displayString + "\n= " + _result.Value;

            return displayString;
        }

        public string RenderMemory()
        {
            string displayString;
            displayString = _memory.Value;


            return displayString;
        }

        #endregion
    }
}
