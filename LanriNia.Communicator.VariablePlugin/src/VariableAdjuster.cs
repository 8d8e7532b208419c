/*
 * Changes a stored variable's value by an operand. If the operand names an existing variable, that
 * variable's value is used instead. When both the current value and the operand parse as numbers
 * under the document's format provider, the chosen arithmetic is applied or their formatted forms
 * are joined. Otherwise the operand text is appended to the current value.
 */
using System;
using System.Globalization;

namespace LanriNia.Communicator.VariablePlugin
{
    class VariableAdjuster
    {
        private readonly VariablePluginDocument _document;

        public VariableAdjuster(VariablePluginDocument document)
        {
            _document = document;
        }

        public void AdjustVariable(GlobaleVariable gl, string value, AdjustType adjType)
        {
            IFormatProvider culture = _document.FormatProvider;
            string newVal = "";
            // trim
            value = value.Trim();
            // check own value
            string oldVal = gl.Value;

            // replace variablenames with value
            int temp = _document.VariableExcists(value);
            // A non -1 index from VariableExcists is used directly on GlobaleVariables, so the
            // operand becomes that variable's value.
            if (temp != -1) value = _document.GlobaleVariables[temp].Value;

            double val1;
            double val2;                   

            bool isNumber1 = double.TryParse(oldVal, NumberStyles.Any, culture, out val1);
            bool isNumber2 = double.TryParse(value, NumberStyles.Any, culture, out val2);

            if (isNumber1)
            {
                if (isNumber2)
                {
                    // Example: with old value 10 and operand 4, Plus gives 14, Divide gives 2.5
                    // and Append gives 104; division by zero keeps the old value.
                    if      (adjType == AdjustType.Plus)     newVal = (val1 + val2).ToString(culture);
                    else if (adjType == AdjustType.Minus)    newVal = (val1 - val2).ToString(culture);
                    else if (adjType == AdjustType.Multiply) newVal = (val1 * val2).ToString(culture);
                    else if (adjType == AdjustType.Divide)   { if (val2 != 0) newVal = (val1 / val2).ToString(culture); else newVal = oldVal; }
                    else if (adjType == AdjustType.Append)   newVal = (val1.ToString(culture) + val2.ToString(culture));
                    gl.Value = newVal;
                    return;
                }
            }

            // This path also runs when only one side is numeric; for example, old value abc with
            // operand 5 gives abc5.
            newVal = oldVal + value;
            gl.Value = newVal;
        }
    }
}
