/*
 * Keeps the cellular result code modes listed in a +CRC: test reply for later support checks.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM.ATLib
{
    internal class GetSupportedCellularResultCodesResponse : ATResponse
    {
        #region Private fields
        private List<CellularResultCode> _supportedModes = new List<CellularResultCode>();
        #endregion

        #region Public methods
        /// <summary>
        /// A linear scan over the parsed modes, which returns false when the list is empty, as it
        /// is before Parse.
        /// </summary>
        internal bool Supports(CellularResultCode cellularResultCode)
        {
            foreach (CellularResultCode code in _supportedModes)
            {
                if (code == cellularResultCode)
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
                string parameters = GetParameters("+CRC: ", lines);
                // Parentheses at the ends are trimmed, so (0,1) yields modes 0 and 1. The list is
                // not cleared first, and any failure becomes ParseException.
                int[] supportedModes = ParseList(parameters.Trim(new char[] { '(', ')' }));
                foreach (int i in supportedModes)
                {
                    _supportedModes.Add((CellularResultCode)i);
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
