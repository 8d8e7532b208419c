using System;

namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// Handles the result of an AT command to retrieve the currently set response mode for the service code.
    /// </summary>
    internal class GetCurrentCellularResultCodeResponse : ATResponse
    {
        #region Private fields
        private CellularResultCode _currentCellularResultCode;
        #endregion

        #region Public properties
        /// <summary>
        /// Gets the current service code mode as a CellularResultCode value.
        /// </summary>
        internal CellularResultCode CurrentCellularResultCode
        {
            get { return _currentCellularResultCode; }
        }
        #endregion

        #region Abstract member implementation
        /// <summary>
        /// Expects one integer after "+CRC: ", for example "+CRC: 1".
        /// </summary>
        public override void Parse(params string[] lines)
        {
            try
            {
                string parameters = GetParameters("+CRC: ", lines);

                // There is no Trim here, unlike the message format response, so this relies on
                // Convert.ToInt32 accepting surrounding spaces.
                _currentCellularResultCode = (CellularResultCode)Convert.ToInt32(parameters);
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }
        #endregion
    }
}
