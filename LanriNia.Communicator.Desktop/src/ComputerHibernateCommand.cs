/*
 * A command with no dialog that stops speech playback and then asks Windows to hibernate the
 * computer. Execute ignores the properties it is given.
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
	class ComputerHibernateCommand : PluginCommandClass<DesktopPlugin>
	{
		public static string CommandID
		{
			get
			{
				return "{7DBCBE9F-81E0-410A-BFF6-00E78DCB7788}";
			}
		}

		public ComputerHibernateCommand()
			: base(ComputerHibernateCommand.CommandID,
			Properties.DesktopResources.ComputerHibernateCommandName,
            Properties.DesktopResources.ComputerHibernateCommandDescription,
            Properties.DesktopResources.DesktopGroupName,
            Properties.DesktopResources.MiscellaneousSubGroup)
		{

		}
		public override void Execute(List<IProperty> properties) //this executes the plug-in command
		{
			// Playback is stopped before the power request, so speech is not still running when
			// the machine goes down.
			Document.DisplayDocument.Application.Tools.SpeechController.StopPlayback();
			// Passing true for force requests hibernation without waiting for other applications
			// to agree. Passing false for the last argument leaves wake events enabled.
			Application.SetSuspendState(PowerState.Hibernate, true, false);
		}
	}
}
