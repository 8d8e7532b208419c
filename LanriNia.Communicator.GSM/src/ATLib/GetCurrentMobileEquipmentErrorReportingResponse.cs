using System;

namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// Handles the result of an AT command to retrieve the current supported mobile equipment reporting levels 
    /// </summary>
    internal class GetCurrentMobileEquipmentErrorReportingResponse : ATResponse
    {
        #region Private fields
        private CMEErrorLevel _errorLevel;
        #endregion

        #region Public properties
        public CMEErrorLevel ErrorLevel
        {
            get { return _errorLevel; }
        }
        #endregion

        #region Abstract member overrides
        /// <summary>
        /// Expects a single number after "+CMEE: "; a list in brackets makes ToUInt32 fail and
        /// gives ParseException.
        /// </summary>
        public override void Parse(params string[] lines)
        {
            try
            {
                string parameters = GetParameters("+CMEE: ", lines);

                _errorLevel = (CMEErrorLevel)Convert.ToUInt32(parameters.Trim());
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }
        #endregion
    }
}
