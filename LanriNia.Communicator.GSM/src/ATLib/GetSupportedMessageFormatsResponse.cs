using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// Handles the result of an AT command to retrieve the supported message formats
    /// </summary>
    internal class GetSupportedMessageFormatsResponse : ATResponse
    {
        #region Private fields
        private List<MessageFormat> _supportedFormats = new List<MessageFormat>();
        #endregion

        #region Public methods
        internal bool Supports(MessageFormat format)
        {
            // See if the list contains this format
            foreach (MessageFormat supportedFormat in _supportedFormats)
            {
                if (format == supportedFormat)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Abstract member implementation
        public override void Parse(params string[] lines)
        {
            try
            {
                _supportedFormats.Clear();

                // Parameters should consist of a list of modes, such as (0,1), meaning it supports 0 and 1
                string parameters = GetParameters("+CMGF: ", lines);
                // Only the first bracket group is used, for example "(0,1)" gives 0 and 1.
                string innerParams = ExtractFirstLevelBracketContent(parameters, '(', ')')[0].Trim();
                // Now, retrieve everything in between the brackets. This should be a comma-delimited list 
                string[] formats = innerParams.Split(',');
                foreach (string format in formats)
                {
                    // Convert this format to MessageFormat value
                    _supportedFormats.Add((MessageFormat)Convert.ToInt32(format));
                }
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }
        #endregion
    }
}
