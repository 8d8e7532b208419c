/*
 * Deletes the selected appointment, passing the handler an index derived from the active page's
 * appointment description buttons.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Properties;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
	internal class DeleteAppointmentCommand : PluginCommandClass<CalendarDocument>
	{
		public static string CommandID
		{
			get { return "{1252F224-FE46-499c-A57B-A62C00000CD7}"; }
		}

		public DeleteAppointmentCommand()
			: base(CommandID, 
			Resources.DeleteAppointmentCommandName,
			Resources.DeleteAppointmentCommandInfo, Resources.PluginName, Resources.SelectedAppointmentsSubGroup)
		{			
		}

		public override void Execute(List<IProperty> properties)
		{
			// One past the highest list index of AppointmentDescriptionButton on the active page;
			// for example, a highest index of 3 gives 4.
			int index = base.Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(AppointmentDescriptionButton.ButtonTypeID) + 1;
			base.Document.AppointmentHandler.DeleteSeletcedAppointment(index);	
		}
	}
}
