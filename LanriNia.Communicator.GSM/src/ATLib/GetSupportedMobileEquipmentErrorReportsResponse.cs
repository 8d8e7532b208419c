/*
 * Keeps the error reporting levels listed in a +CMEE: test reply, so Supports can test a level by
 * list membership.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM.ATLib
{
    internal class GetSupportedMobileEquipmentErrorReportsResponse : ATResponse
    {
        #region Private fields
        private List<CMEErrorLevel> _supporteErrorLevels = new List<CMEErrorLevel>();
        #endregion

        #region Public methods
        public bool Supports(CMEErrorLevel errorLevel)
        {
            return _supporteErrorLevels.Contains(errorLevel);
        }
        #endregion

        #region Abstract member overrides
        public override void Parse(params string[] lines)
        {
            try
            {
                _supporteErrorLevels.Clear();

                string parameters = GetParameters("+CMEE: ", lines);
                // The list was cleared just above. Spaces and parentheses are trimmed from the
                // ends only, so (0,1,2) becomes 0,1,2, and each value is cast to a level without
                // range checks. Any failure becomes ParseException.
                string param = parameters.Trim(new char[] { ' ', '(', ')' });
                int[] intParams = ParseList(param);
                foreach (int i in intParams)
                {
                    _supporteErrorLevels.Add((CMEErrorLevel)i);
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
