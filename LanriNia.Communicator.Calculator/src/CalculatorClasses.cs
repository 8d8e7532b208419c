/*
 * Keeps one calculator operand or result as display text and edits it key by key, while
 * OperatorString maps an operator kind to its printed symbol. ValueString holds the text to ten
 * integer characters and four fraction characters. It turns integers that are too long into "INF"
 * and parses the text back to a double when arithmetic is needed. Reset returns the text and both
 * flags to the empty, unentered state.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.Calculator
{
    // this one represents the operand sign
    public class OperatorString
    {
        public enum OperatorType { plus, minus, devide, multiply, nil };

        private OperatorType _type;
        public OperatorType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Indexed by the enum's integer value, so this order must follow OperatorType; nil prints
        /// as an empty string.
        /// </summary>
        string[] _symbols = { " + ", " - ", " / ", " * ", "" };

        public OperatorString(OperatorType newType)
        {
            _type = newType;
        }
        public override string ToString()
        {
            return _symbols[(int)Type];
        }

    }

    // this one represents the calculator operand and result
    class ValueString
    {
        private string _value = "";
        /// <summary>
        /// The character at index 2 of 10.01 formatted in the current culture is that culture's
        /// decimal separator, '.' in "10.01". EvaluateValue also parses with the current culture,
        /// so the two agree.
        /// </summary>
        private char _commaChar = 10.01f.ToString()[2];
        private const int _integDecimalFactor = 10;
        private const int _fractionDecimalFactor = 4;
        private bool _hasComma = false;
        private bool _isInitiated = false;

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                _isInitiated = true;
                ValidateValueLengh();
            }
        }

        /// <summary>
        /// The getter recomputes the flag from the text on every read, overwriting whatever was set
        /// before.
        /// </summary>
        public bool HasComma
        {
            get
            {
                //isComma?
                if (_value.IndexOf(_commaChar) == -1)
                    _hasComma = false;
                else
                    _hasComma = true;
                return _hasComma;
            }
            set
            {
                _hasComma = value;
            }
        }

        public bool IsInitiated
        {
            get
            {
                return _isInitiated;
            }
            set
            {
                _isInitiated = value;
            }
        }

        /// <summary>
        /// Refuses a digit on "INF". Without a separator it also refuses once the text, any minus
        /// sign included, reaches ten characters. With a separator it refuses once four characters
        /// follow it: in "12.345" the separator sits at 2 and 6 - 2 - 1 = 3, so one more digit
        /// fits.
        /// </summary>
        private bool IsPossibleToAddDigit()
        {
            if (_value.IndexOf("INF") == -1) //can be only 9999999999.9999
            {
                int i = _value.IndexOf(_commaChar);
                if (i == -1)
                {
                    if (_value.Length == _integDecimalFactor)
                        return false;
                    else
                        return true;
                }
                else
                {
                    if ((_value.Length - i - 1 >= _fractionDecimalFactor))
                        return false;
                    else
                        return true;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Called by the Value setter. An integer that is too long, or a separator past index 10,
        /// gives "INF". A longer fraction is cut, not rounded, to four digits, so "0.99999" becomes
        /// "0.9999". A cut fraction of "0000" is dropped along with the separator, so "2.00001"
        /// becomes "2" and "-0" loses its sign.
        /// </summary>
        private void ValidateValueLengh()
        {
            int i = _value.IndexOf(_commaChar);
            if (i == -1)
            {
                if ((_isInitiated) && (_value.Length > _integDecimalFactor))
                {
                    _value = "INF";
                }
            }
            else
            {
                if (i > _integDecimalFactor)
                {
                    _value = "INF";
                    return;
                }
                int j = _value.Length - i - 1;
                if (j > _fractionDecimalFactor)
                {
                    _value = _value.Remove(i + _fractionDecimalFactor + 1);
                    if (Value.Substring(i + 1) == "0000")
                    {
                        _value = Value.Remove(i);
                        HasComma = false;
                        if (Value == "-0")
                            ChangeSign();
                    }
                }
            }
        }

        /// <summary>
        /// A lone "0" is replaced, so 0 then 7 gives "7" rather than "07"; refused digits are
        /// ignored.
        /// </summary>
        public void AppendDigit(string digit)
        {
            if (IsPossibleToAddDigit())
            {
                if (_value != "0")
                    _value = _value + digit;
                else
                    _value = digit;
                _isInitiated = true;
            }
        }

        /// <summary>
        /// On an unentered value a zero is written first, giving "0" plus the separator; a second
        /// separator or an "INF" value is ignored.
        /// </summary>
        public void AppendComma()
        {
            if (!HasComma)
                if (_value.IndexOf("INF") == -1)
                {
                    if (!_isInitiated)
                        AppendDigit("0");
                    _value = _value + _commaChar;
                    _hasComma = true;
                }
        }

        /// <summary>
        /// Toggles a leading minus, except on unentered values, "0", zero followed by the
        /// separator, and "INF".
        /// </summary>
        public void ChangeSign()
        {
            if (_isInitiated)
                if (_value != "0")
                    if (_value != "0" + _commaChar)
                        if (_value.IndexOf("INF") == -1)
                        {
                            Boolean signExists = !(_value.IndexOf('-') == -1);
                            if (signExists)
                            {
                                _value = _value.Remove(0, 1);
                            }
                            else
                            {
                                _value = "-" + _value;
                            }
                        }
        }
        //for specific calls:
        public double EvaluateValue()
        {
            if (_value != "")
                return double.Parse(_value, System.Globalization.NumberStyles.Float);
            else
                return 0;
        }

        /// <summary>
        /// Magnitudes from 0.0001 up to below 10^10 go through the validating setter, so 1.0 / 3
        /// shows "0.3333". Smaller ones, zero included, become "0" and larger ones "INF"; both are
        /// written straight to the field, leaving the entered flag as it was. NaN fails both tests
        /// and also shows "INF".
        /// </summary>
        public void AssignValue(double dVal)
        {
            //small numbers
            if ((Math.Abs(dVal) < Math.Pow(10, _integDecimalFactor)) && (Math.Abs(dVal) >= Math.Pow(10, -_fractionDecimalFactor)))
            {
                Value = dVal.ToString();
                return;
            }

            if (Math.Abs(dVal) < Math.Pow(10, -_fractionDecimalFactor)) // numbers after floating point is over 4
                _value = "0"; // 0.000n ;    n != 0

            else //ie number of digits before floating point is over 10
                _value = "INF";
        }

        /// <summary>
        /// Removes the last character. If nothing or only a minus is left, as when "-5" loses its
        /// 5, the whole value is reset.
        /// </summary>
        public void RemoveLast()
        {
            if (_isInitiated)
                if (Value.IndexOf("INF") == -1)
                {
                    if (Value.IndexOf(_commaChar) == Value.Length - 1)
                        _hasComma = false;

                    _value = _value.Remove(_value.Length - 1, 1);

                    if ((_value == "") || (_value == "-"))
                        Reset();
                }
        }

        /// <summary>
        /// Unentered values and the exact text "0" give 0. "0.0" still divides 1 by zero, and
        /// AssignValue shows the infinite result as "INF".
        /// </summary>
        public double OneByMe()
        {
            if (_isInitiated)
                if (!_value.Equals("0"))
                    return (1 / EvaluateValue());
            return 0;
        }

        public double MeByHundred()
        {
            if (_isInitiated)
                if (!_value.Equals("0"))
                    return (EvaluateValue() / 100.0);
            return 0;
        }

        public double SqrtOfMe()
        {
            if (_isInitiated)
                if (!_value.Equals("0"))
                    return (Math.Sqrt(EvaluateValue()));
            return 0;
        }

        public void Reset()
        {
            _value = "";
            _hasComma = false;
            _isInitiated = false;
        }
    }
}
