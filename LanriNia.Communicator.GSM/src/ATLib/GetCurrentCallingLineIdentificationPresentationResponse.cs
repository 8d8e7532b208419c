/*
 * Reads the two integers of a +CLIP: reply into a presentation status and a network status.
 */
using System;

namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// Response for command GetCurrentCallingLineIdentificationPresentationCommand
    /// </summary>
    internal class GetCurrentCallingLineIdentificationPresentationResponse : ATResponse
    {
        #region Private fields
        private CallingLineIdentificationPresentationStatus _status;
        private CallingLineIdentificationPresentationNetworkStatus _networkStatus;
        #endregion

        #region Properties
        public CallingLineIdentificationPresentationNetworkStatus NetworkStatus
        {
            get { return _networkStatus; }
        }

        public CallingLineIdentificationPresentationStatus Status
        {
            get { return _status; }
        }
        #endregion

        #region Abstract member overrides
        /// <summary>
        /// ParseList must yield at least two values: the first becomes Status and the second
        /// NetworkStatus, so values 1 and 2 give Status 1 and NetworkStatus 2. The casts do not
        /// check that the numbers are defined enum members. Fewer than two values raise an index
        /// error that surfaces as ParseException.
        /// </summary>
        public override void Parse(params string[] lines)
        {
            try
            {
                string parameters = GetParameters("+CLIP: ", lines);
                int[] statusIntArray = ParseList(parameters);

                _status = (CallingLineIdentificationPresentationStatus)statusIntArray[0];
                _networkStatus = (CallingLineIdentificationPresentationNetworkStatus)statusIntArray[1];
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }
        #endregion
    }
}
