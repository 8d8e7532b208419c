/*
 * Builds the command line that switches calling line identification presentation by appending the
 * numeric value of the chosen status.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// Enables/Disables Calling Line Identification
    /// </summary>
	class SetCallingLineIdentificationPresentationCommand : ATCommand<NoResponse>
    {
		private CallingLineIdentificationPresentationStatus _status;

        public CallingLineIdentificationPresentationStatus Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }

        public override string CommandLine
        {
            get
            {
                // The cast to int makes the command carry the enum's number rather than its member
                // name.
                return ("AT+CLIP=" + (int)_status);
            }
        }

	}
}
