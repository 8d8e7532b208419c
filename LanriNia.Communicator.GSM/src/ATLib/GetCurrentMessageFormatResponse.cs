using System;

namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// Handles the result of an AT command to retrieve the message format.
    /// </summary>
    internal class GetCurrentMessageFormatResponse : ATResponse
    {
        #region Private fields
        private MessageFormat _currentMessageFormat;
        #endregion

        #region Public properties
        /// <summary>
        /// Gets the current message format mode as a MessageFormat value.
        /// </summary>
        public MessageFormat CurrentMessageFormat
        {
            get { return _currentMessageFormat; }
        }
        #endregion

        #region Abstract member implementation
        /// <summary>
        /// Text such as "+CMGF: 1" becomes MessageFormat 1; the cast is unchecked.
        /// </summary>
        public override void Parse(params string[] lines)
        {
            try
            {
                string parameters = GetParameters("+CMGF: ", lines).Trim();

                // Convert format to MessageFormat
                _currentMessageFormat = (MessageFormat)Convert.ToInt32(parameters);
            }
            catch (Exception)
            {
                // Parse errors pass through unchanged instead of being turned into ParseException.
                throw;
            }
        }
        #endregion
    }
}
