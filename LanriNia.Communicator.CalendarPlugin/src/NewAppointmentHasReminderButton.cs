/*
 * Marks a display button when the appointment being created has a reminder, and clears it
 * otherwise. The state comes from AppointmentHandler, so toggling it elsewhere shows up on the
 * next update.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class NewAppointmentHasReminderButton : PluginButtonTypeClass<CalendarDocument>
    {
        public NewAppointmentHasReminderButton()
            : base(ButtonTypeID, Properties.Resources.NewAppointmentHasReminderButtonName, Properties.Resources.NewAppointmentHasReminderButtonInfo, Properties.Resources.PluginName, Properties.Resources.NewAppointment)
        { }

        public static string ButtonTypeID
        {
            get { return "{C3FF4137-E171-4ceb-866D-199BA88DEFDD}"; }
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // The button shows a fixed one-character mark while the reminder is on and an empty
            // string while it is off.
            if (Document.AppointmentHandler.GetNewAppointmentHasReminder())
                button.TextObject.Text = "ü";
            else
                button.TextObject.Text = string.Empty;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // In setup view only normal text is locked. No fixed label is set, unlike the other
            // new-appointment buttons.
            if (button != null)
                button.LockNormalText = true;
        }
    }
}
