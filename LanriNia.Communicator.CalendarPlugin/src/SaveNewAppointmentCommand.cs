/*
 * Saves the appointment being created and then moves the display to another page. Execute reads
 * the new appointment's start and end from the document's appointment handler, refuses to save
 * when the start is after the end, and otherwise saves and navigates either back or to the page
 * named in the PageName property. ShowDialog lets the user choose that page and stores it as the
 * command's only property. GetDetails shows the stored page name.
 */
using System;
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.PluginUtilities.Displays;

using VSCommunicatorLib;

namespace LanriNia.Communicator.CalendarPlugin
{
	/// <summary>
	/// Command that saves the new appointment
	/// </summary>
	internal class SaveNewAppointmentCommand : PluginCommandClass<CalendarDocument>
	{
		private static string CommandID
		{
			get { return "{AD73F638-11F1-43cc-9DB2-CC36CD53576C}"; }
		}

		public const string PageNameProperty = "PageName";

		/// <summary>
		/// Initializes a new instance of the SaveNewAppointmentCommand class.
		/// </summary>
		public SaveNewAppointmentCommand()
			: base(CommandID, Resources.NewAppointmentSaveCommandName, Resources.NewAppointmentSaveCommandInfo, Resources.PluginName, Resources.NewAppointment)
		{
			HasDialog = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			DateTime start      = Document.AppointmentHandler.NewAppointment.Start;
			DateTime end        = Document.AppointmentHandler.NewAppointment.End;
			string pageName     = GetPropertyValue(properties, PageNameProperty, string.Empty);

			// Show error if start > end
			if(start > end)
			{
				// Start time is larger than end time
				CommunicatorMessageBox.Show(Resources.PluginName, Resources.StartTimeAfterEndTime);
				return;
			}

			Document.AppointmentHandler.SaveNewAppointment();

			// A missing or empty PageName property means going back instead of opening a named
			// page.
			if(pageName.Equals(string.Empty))
			{
                Document.DisplayDocument.Application.Tools.NavigationHandler.GoBack();
            }
            else
            {
                Document.DisplayDocument.Application.Tools.NavigationHandler.GoToPage(pageName);
			}
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			EditAppointmentAndGotoCommandDialog dialog = new EditAppointmentAndGotoCommandDialog(Document.DisplayDocument);
            dialog.DialogText = Name;
            dialog.PageName = GetPropertyValue(properties, PageNameProperty, string.Empty);

			if(dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// On OK the list is replaced by the single PageName entry. On cancel it is left
				// untouched and false is returned.
				properties.Clear();
                properties.Add(new PropertyClass(PageNameProperty, dialog.PageName));

				return true;
            }
			return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
			return GetPropertyValue(properties, PageNameProperty, string.Empty);
        }
    }
}
