/*
 * Selects the appointment that belongs to a pressed row of the appointment list. Execute checks
 * that the pressed button is one of the appointment list's button types. It then converts the
 * button's row index on the page into an index in the whole appointment list, using the handler's
 * current list scroll level and the number of rows shown on the active page. That absolute index
 * is passed to SetSelectedAppointment.
 */
using System;
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginUtilities.Displays;

using VSCommunicatorLib;

namespace LanriNia.Communicator.CalendarPlugin
{
	/// <summary>
	/// Selects an appointment
	/// </summary>
	internal class SelectAppointmentCommand : PluginCommandClass<CalendarDocument>
	{
		public static string CommandID
		{
			get { return "{E15D76AC-92A5-4325-8FEE-976B56F813F8}"; }
		}

		/// <summary>
		/// Initializes a new instance of the SelectAppointmentCommand class.
		/// </summary>
		public SelectAppointmentCommand()
			: base(CommandID, Resources.SelectAppointmentCommandName, Resources.SelectAppointmentCommandInfo, Resources.PluginName, Resources.Appointment)
		{
            // These are the button types that the constructor registers with the command.
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(AppointmentHasReminderButton.ButtonTypeID);
            ConnectedButtonTypeIDs.Add(AppointmentStartTimeButton.ButtonTypeID);
            ConnectedButtonTypeIDs.Add(AppointmentEndTimeButton.ButtonTypeID);
            ConnectedButtonTypeIDs.Add(AppointmentPassedButtonType.ButtonTypeID);
            ConnectedButtonTypeIDs.Add(AppointmentDescriptionButton.ButtonTypeID);
            
            ButtonOnlyCommand = true;
		}

        public override void Execute(List<IProperty> properties)
        {
            DisplayDocument disp = Document.DisplayDocument;
            DisplayButton button = disp.PressedButton;
            // If no button is pressed, nothing is selected.
            if(button != null)
            {
                // The list background item type is accepted here as well, so a press anywhere in a
                // row counts.
                if(button.ButtonType.ButtonTypeID.Equals(AppointmentDescriptionButton.ButtonTypeID) ||
                    button.ButtonType.ButtonTypeID.Equals(AppointmentStartTimeButton.ButtonTypeID) ||
                    button.ButtonType.ButtonTypeID.Equals(AppointmentEndTimeButton.ButtonTypeID) ||
                    button.ButtonType.ButtonTypeID.Equals(AppointmentPassedButtonType.ButtonTypeID) ||
                    button.ButtonType.ButtonTypeID.Equals(AppointmentHasReminderButton.ButtonTypeID) ||
                    button.ButtonType.ButtonTypeID.Equals(AppointmentListBackgoundItemButton.ButtonTypeID))
                {
                    int listIndex = button.ButtonType.ListIndex;

                    // Add scroll level for list
                    int maxShownItems = disp.Display.ActivePage.GetHighestListIndexByType(AppointmentDescriptionButton.ButtonTypeID) + 1;
                    // Converts the on-page row to an absolute index. With 5 rows shown, scroll
                    // level 2 and row 3, the index is 3 + 2 × 5 = 13.
                    int currentIndex = listIndex + Document.AppointmentHandler.AppointmentListScrollLevel * maxShownItems;
                    Document.AppointmentHandler.SetSelectedAppointment(currentIndex);
                }
            }
        }
	}
}
