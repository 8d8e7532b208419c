/*
 * Parses the AT+CPMS reply into used and capacity counts for three storages, read by position from
 * the comma-separated list after "+CPMS: ".
 */
using System;

namespace LanriNia.Communicator.GSM.ATLib
{
    class SetPreferredMessageStorageResponse : ATResponse
    {
        #region Data Members

        int _memory1Used;
        int _memory1Capacity;
        int _memory2Used;
        int _memory2Capacity;
        int _memory3Used;
        int _memory3Capacity;

        #endregion

        #region Properties

        public int Memory3Capacity
        {
            get
            {
                return _memory3Capacity;
            }
        }

        public int Memory3Used
        {
            get
            {
                return _memory3Used;
            }
        }

        public int Memory2Capacity
        {
            get
            {
                return _memory2Capacity;
            }
        }

        public int Memory2Used
        {
            get
            {
                return _memory2Used;
            }
        }

        public int Memory1Capacity
        {
            get
            {
                return _memory1Capacity;
            }
        }

        public int Memory1Used
        {
            get
            {
                return _memory1Used;
            }
        }
        #endregion

        #region Operations

        public override void Parse(params string[] lines)
        {
            try
            {
                string sPar =
                     GetParameters("+CPMS: ", lines);
                // Six leading numbers are required. A reply with fewer fields, e.g. "5,30", throws
                // on parameterList[2] and is reported as ParseException, and any fields past the
                // sixth are ignored.
                string[] parameterList = sPar.Split(',');
                // Convert.ToInt32 accepts surrounding spaces but not quoted or empty fields.
                // Counts assigned before a failure keep their new values, so a failed parse can
                // leave the object half updated.
                _memory1Used = Convert.ToInt32(parameterList[0]);
                _memory1Capacity = Convert.ToInt32(parameterList[1]);
                _memory2Used = Convert.ToInt32(parameterList[2]);
                _memory2Capacity = Convert.ToInt32(parameterList[3]);
                _memory3Used = Convert.ToInt32(parameterList[4]);
                _memory3Capacity = Convert.ToInt32(parameterList[5]);
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }

        #endregion
    }
}
