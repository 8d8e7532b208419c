/*
 * Command that sends AT+GCAP to request the device's capability list, which is parsed as a
 * RequestCompleteCapabilitiesListResponse.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
	class RequestCompleteCapabilitiesListCommand : ATCommand<RequestCompleteCapabilitiesListResponse>
	{
		#region Constructors

		public RequestCompleteCapabilitiesListCommand()
		{
		}

		#endregion Constructors

		#region Base overrides

		public override string CommandLine
		{
			get { return "AT+GCAP"; }
		}

		#endregion Base overrides
	}
}
