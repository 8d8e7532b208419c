/*
 * Command that sends AT+CGMI to ask the device for its manufacturer, which is read into a
 * RequestManufacturerIdentificationResponse.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
	class RequestManufacturerIdentifictaionCommand : ATCommand<RequestManufacturerIdentificationResponse>
	{
		#region Constructors

		public RequestManufacturerIdentifictaionCommand()
		{
		}

		#endregion

		#region Base overrides

		public override string CommandLine
		{
			get
			{
				return "AT+CGMI";
			}
		}

		#endregion Overrides
	}
}
