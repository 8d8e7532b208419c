/*
 * Checks a terminal for PDU message format and extended cellular result codes by running AT
 * commands. The Supports methods query the supported values and require an OK result plus a
 * matching entry. The TestSet methods send the set command itself, so an OK leaves the device in
 * that mode.
 */
using LanriNia.Communicator.GSM.ATLib;
using LanriNia.Communicator.GSM.Terminal;

namespace LanriNia.Communicator.GSM.Configure
{
	class CommandSupportTester
	{
		ITerminal _terminal;

		internal CommandSupportTester(ITerminal terminal)
		{
			_terminal = terminal;
		}

		private bool SupportsPDUMode()
		{
			GetSupportedMessageFormatsCommand cmd = new GetSupportedMessageFormatsCommand();
			ATCommand<GetSupportedMessageFormatsResponse>.Output output = cmd.Execute(_terminal);
			// The && short-circuit keeps Response from being read unless the command returned OK.
			return (output.Result == ATCommandOutputResult.OK && output.Response.Supports(MessageFormat.PduMode));
		}
		private bool TestSetPDUMode()
		{
			// Returns true only for OK; any other result counts as unsupported.
			var output = new SetMessageFormatCommand() { MessageFormat = MessageFormat.PduMode }.Execute(_terminal);

			if (output.Result == ATCommandOutputResult.OK) return true;
			return false;
		}

		private bool SupportsExtendedCellularResultCodes()
		{
			GetSupportedCellularResultCodesCommand cmd = new GetSupportedCellularResultCodesCommand();
			ATCommand<GetSupportedCellularResultCodesResponse>.Output output = cmd.Execute(_terminal);
			return (output.Result == ATCommandOutputResult.OK && output.Response.Supports(CellularResultCode.ExtendedFormatEnabled));
		}
		private bool TestSetExtendedCellularResultCodes()
		{
			var output = new SetCellularResultCodesCommand() { CellularResultCode = CellularResultCode.ExtendedFormatEnabled }.Execute(_terminal);

			if (output.Result == ATCommandOutputResult.OK) return true;
			return false;
		}
	}
}
