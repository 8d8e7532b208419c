/*
 * Holds the message status filters listed in a +CMGL: test reply, for Supports to check.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM.ATLib
{
    internal class GetSupportedListMessagesFiltersRersponse : ATResponse
    {
        private List<MessageStatus> _supportedFilters = new List<MessageStatus>();

        #region Public methods
        internal bool Supports(MessageStatus filter)
        {
            // See if the list contains this filter
            return _supportedFilters.Contains(filter);
        }
        #endregion

        #region Abstract member implementation
        public override void Parse(params string[] lines)
        {
            try
            {
                _supportedFilters.Clear();

                // Parentheses and spaces are trimmed from the ends, so (0,1,2,3,4) gives 0,1,2,3,4
                // for ParseList. The list was cleared just before, so a failed parse leaves it
                // empty or partly filled when ParseException is thrown.
                string parameters = GetParameters("+CMGL: ", lines).Trim(new char[] { '(', ')', ' ' });
                int[] formats = ParseList(parameters);
                foreach (int i in formats)
                {
                    _supportedFilters.Add((MessageStatus)i);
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
