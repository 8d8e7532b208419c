/*
 * Builds AT+CMEE with ErrorLevel's integer value appended, e.g. a level of 2 gives "AT+CMEE=2";
 * the device returns no payload.
 */
using System;

namespace LanriNia.Communicator.GSM.ATLib
{
    class SetMobileEquipmentErrorReportingCommand : ATCommand<NoResponse>
    {
        CMEErrorLevel _errorLevel;
        #region Properties

        public CMEErrorLevel ErrorLevel
        {
            get
            {
                return _errorLevel;
            }
            set
            {
                _errorLevel = value;
            }
        }

        #endregion

        #region Operations

        public override string CommandLine
        {
            get
            {
                return "AT+CMEE=" + Convert.ToString((int)_errorLevel);
            }
        }



        #endregion

    }
}
