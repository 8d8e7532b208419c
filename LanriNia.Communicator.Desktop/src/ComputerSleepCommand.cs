/*
 * A command with no dialog that stops speech playback and then asks Windows to put the computer to
 * sleep. Execute ignores its properties.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Logger;
using System.Windows.Forms;
using VSCommunicatorLib;
using LanriNia.Communicator.Desktop;
using Application = System.Windows.Forms.Application;

namespace LanriNia.Communicator.Desktop
{
	class ComputerSleepCommand : PluginCommandClass<DesktopPlugin>
	{
		public static string CommandID
		{
			get
			{
				return "{8EDBA928-192B-4214-BA7B-206DBDDBC29B}";
			}
		}

		public ComputerSleepCommand()
			: base(ComputerSleepCommand.CommandID,
			Properties.DesktopResources.ComputerSleepCommandName,
			Properties.DesktopResources.ComputerSleepCommandDescription,
            Properties.DesktopResources.DesktopGroupName,
            Properties.DesktopResources.MiscellaneousSubGroup)
		{

		}
		public override void Execute(List<IProperty> properties) //this executes the plug-in command
		{
			// Speech is stopped first, before the suspend request takes effect.
			Document.DisplayDocument.Application.Tools.SpeechController.StopPlayback();
			// Passing true forces the suspend without asking other applications. Passing false
			// keeps wake events able to bring the machine back.
			Application.SetSuspendState(PowerState.Suspend, true, false);
		}
	}
}
