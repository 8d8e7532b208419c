/*
 * Reads the AT+CPAS reply into a PhoneActivityStatus by casting the integer that follows "+CPAS:
 * ".
 */
using System;

namespace LanriNia.Communicator.GSM.ATLib
{
    class PhoneActivityStatusResponse : ATResponse
    {
        #region Properties

        public PhoneActivityStatus PhoneActivityStatus
        {
            get
            {
                return _phoneActivityStatus;
            }
        }

        #endregion

        #region Data Members

        /// <summary>
        /// Holds Unknown until a Parse succeeds. A failed parse throws ParseException and keeps the
        /// previous value, because the assignment never runs.
        /// </summary>
        PhoneActivityStatus _phoneActivityStatus = PhoneActivityStatus.Unknown;

        #endregion

        #region Operations

        public override void Parse(params string[] lines)
        {
            try
            {
                string par = GetParameters("+CPAS: ", lines);
                _phoneActivityStatus = (PhoneActivityStatus)Convert.ToInt32(par);
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }



        #endregion
    }
}
