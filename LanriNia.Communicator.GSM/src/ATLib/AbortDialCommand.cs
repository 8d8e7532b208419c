/*
 * An AT command with an empty command line that expects no response.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
	class AbortDialCommand
		: ATCommand<NoResponse>
	{
		public override string CommandLine
		{
			get { return ""; }
		}
	}
}
