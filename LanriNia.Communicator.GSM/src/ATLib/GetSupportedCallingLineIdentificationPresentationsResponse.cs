/*
 * Collects the presentation statuses listed in a +CLIP: test reply, so that Supports can check a
 * status by list membership.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM.ATLib
{
    internal class GetSupportedCallingLineIdentificationPresentationsResponse : ATResponse
    {
        private List<CallingLineIdentificationPresentationStatus> _supportedStatuses = new List<CallingLineIdentificationPresentationStatus>();

        public bool Supports(CallingLineIdentificationPresentationStatus status)
        {
            return _supportedStatuses.Contains(status);
        }

        public override void Parse(params string[] lines)
        {
            try
            {
                string parameters = GetParameters("+CLIP: ", lines);
                // Only parentheses at the ends are trimmed, so (0,1) becomes 0,1 before ParseList.
                // Values are appended without clearing the list, so a second Parse adds to the
                // earlier entries.
                int[] supportedStatuses = ParseList(parameters.Trim(new char[] { '(', ')' }));
                foreach (int i in supportedStatuses)
                {
                    _supportedStatuses.Add((CallingLineIdentificationPresentationStatus)i);
                }
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }
    }
}
