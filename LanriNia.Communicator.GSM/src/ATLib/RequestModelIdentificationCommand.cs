/*
 * Command that sends AT+GMM to request the device's model, which is parsed into a
 * RequestModelIdentificationResponse.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
	class RequestModelIdentificationCommand : ATCommand<RequestModelIdentificationResponse>
	{
		#region Constructors

		public RequestModelIdentificationCommand()
		{
		}

		#endregion

		#region Base Overrides

		public override string CommandLine
		{
			get { return "AT+GMM"; }
		}

		#endregion
	}
}
