/*
 * Evaluates a condition between two operands for the plugin document. Each operand that names an
 * existing variable is first replaced by that variable's value. The two values are then compared
 * as numbers when both parse under the document's format provider, and as strings otherwise.
 * CompareNumbers handles all six comparison kinds. CompareStrings answers only equals and not and
 * returns false for the others.
 */
using System;
using System.Globalization;

namespace LanriNia.Communicator.VariablePlugin
{
    class VariableComparer
    {
        private readonly VariablePluginDocument _document;

        public VariableComparer(VariablePluginDocument document)
        {
            _document = document;
        }

        public bool Compare(string var1, string var2, compareType compType)
        {
            IFormatProvider culture = _document.FormatProvider;
            // The original operand texts are kept because the both-variables check below compares
            // names, not values.
            string varname1 = var1;
            string varname2 = var2;

            int pos1 = _document.VariableExcists(var1);
            if (pos1 != -1) var1 = _document.GetGlobalVariable(var1).Value;

            int pos2 = _document.VariableExcists(var2);
            if (pos2 != -1) var2 = _document.GetGlobalVariable(var2).Value;

            double val1;
            double val2;

            bool isNumber1 = double.TryParse(var1, NumberStyles.Any, culture, out val1);
            bool isNumber2 = double.TryParse(var2, NumberStyles.Any, culture, out val2);

            if (!isNumber1 && !isNumber2 && pos1 != -1 && pos2 != -1)
            {
                if (String.Compare(varname1, varname2, true) == 0)
                {
                    return CompareStrings(var1, varname2, compType);
                }
            }

            // Example: values 3 and 10 both parse, so lager returns false by numeric order, while
            // two non-numeric texts could only be tested with equals or not.
            if (isNumber1)
            {
                if (isNumber2)
                {
                    return CompareNumbers(val1, val2, compType);
                }
            }

            return CompareStrings(var1, var2, compType);
        }

        private bool CompareNumbers(double var1, double var2, compareType compType)
        {
            if (compType == compareType.equals)
            {
                return var1 == var2;
            }
            if (compType == compareType.lager)
            {
                return var1 > var2;
            }
            if (compType == compareType.smaler)
            {
                return var1 < var2;
            }
            if (compType == compareType.not)
            {
                return var1 != var2;
            }
            if (compType == compareType.biggerOrEqual)
            {
                return var1 >= var2;
            }
            if (compType == compareType.smallerOrEqual)
            {
                return var1 <= var2;
            }
            // A comparison kind not listed above yields false.
            return false;
        }

        private bool CompareStrings(string var1, string var2, compareType compType)
        {
            // equals uses case-sensitive string.Equals while not ignores case, so abc and ABC are
            // reported as neither equal nor not equal.
            if (compType == compareType.equals)
            {
                return var1.Equals(var2);
            }
            if (compType == compareType.not)
            {
                if (string.Compare(var1, var2, true) == 0) return false;
                return true;
            }
            return false;
            
        }

    }
}
