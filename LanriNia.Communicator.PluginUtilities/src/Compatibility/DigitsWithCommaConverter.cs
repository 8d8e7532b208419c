using System;

namespace LanriNia.Communicator.PluginUtilities.Compatibility
{
    public static class DigitsWithCommaConverter
    {

        /// <summary>
        /// Retrieves the decimalseparator used at the current machine. 
        /// </summary>
        public static char GetComma()
        {
            // 0.34 is formatted with the current culture, and the character after the leading "0"
            // is the decimal separator, for example ',' in "0,34".
            return (0.34f.ToString())[1];
        }


        /// <summary>
        /// Examines the string and looks for separators (, .) that are not the current machines decimalseparator. These separators are changed to the current machines decimalseparator.
        /// </summary>
        public static string CheckCommaInString(string valueAsString)
        {
            var commasOrPeriods = new[] { ',', '.' };

            // Only the last ',' or '.' is treated as the decimal separator and replaced. With ','
            // as separator, "1.234.5" becomes "1.234,5".
            int index = valueAsString.LastIndexOfAny(commasOrPeriods);
            if (index != -1 && valueAsString[index] != GetComma())
            {
                valueAsString = valueAsString.Substring(0, index) + GetComma() + valueAsString.Substring(index + 1);
            }
            return valueAsString;
        }
    }
}
