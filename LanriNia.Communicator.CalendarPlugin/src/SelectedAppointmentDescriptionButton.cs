/*
 * Shows the description of the currently selected appointment in a button and applies the shared
 * vertical scroll offset to its text. Each update records the button's height in the description
 * scroll handler. The scroll command uses that height to size its steps and then refreshes buttons
 * of this type. In setup view the button shows a fixed label instead of live text.
 */
using System.Collections.Generic;

using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;

using VSCommunicatorLib;

namespace LanriNia.Communicator.CalendarPlugin
{
    /// <summary>
    /// Button that shows the description of the selected appointment
    /// </summary>
    internal class SelectedAppointmentDescriptionButton : PluginButtonTypeClass<CalendarDocument>
    {
        /// <summary>
        /// Gets the button type ID
        /// </summary>
        public static string ButtonTypeID
        {
            get
            {
                return "{DD366F9D-07B6-4dd4-81FA-ED2FA0E6AD16}";
            }
        }

        /// <summary>
        /// Initializes a new instance of the SelectedAppointmentDescriptionButton class.
        /// </summary>
        public SelectedAppointmentDescriptionButton()
            : base(ButtonTypeID, Resources.ReminderDescriptionButtonName, Resources.ReminderDescriptionButtonInfo, Resources.PluginName, Resources.Appointment)
        {
        }

        /// <summary>
        /// Updates the button
        /// </summary>
        /// <param name="buttonID">ID of the button that is updated</param>
        /// <param name="properties">Properties</param>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            AppointmentDescriptionScrollHandler descHandler = Document.AppointmentHandler.DescriptionScrollHandler;
			// If no appointment matches the selected ID, the lookup gives null and the button is
			// cleared.
			Appointment appo = Document.AppointmentHandler.GetAppointmentWithID(Document.AppointmentHandler.SelectedAppointmentID);

            // The height is recorded on every update, so the scroll command always sizes its steps
            // from the most recently drawn description button.
            descHandler.LastSelectedDescriptionContentObjectHeight = button.Height;
			if(appo != null)
			{
				button.TextObject.Text        = appo.Description;
			}
			else
			{
				button.TextObject.Text        = string.Empty;
			}
            // The text is shifted up by the scroll offset. With an offset of 180, the text is
            // drawn 180 units higher, and scrolling up with a negative offset moves it down.
            button.TextObject.OffsetY     = -descHandler.SelectedDescriptionContentOffset;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // The setup view tolerates an unknown button ID, while UpdateButton uses the button
            // without a null check.
            if (button != null)
            {
                button.FixedSetupViewText = Resources.ReminderDescription;
                button.LockNormalText = true;
            }
        }
    }
}
