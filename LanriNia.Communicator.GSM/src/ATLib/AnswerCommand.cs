/*
 * Answers an incoming call with ATA and expects no response.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
	class AnswerCommand
		: ATCommand<NoResponse>
	{
		public override string CommandLine
		{
			get { return "ATA"; }
		}
	}
}
