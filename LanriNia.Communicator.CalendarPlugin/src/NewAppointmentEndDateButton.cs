/*
 * Shows the end date of the appointment being created on a display button, in short date format.
 * In setup view the button shows a fixed EndDate label instead.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class NewAppointmentEndDateButton : PluginButtonTypeClass<CalendarDocument>
    {
        public NewAppointmentEndDateButton()
            : base(ButtonTypeID, Properties.Resources.NewAppointmentEndDateButtonName, Properties.Resources.NewAppointmentEndDateButtonInfo, Properties.Resources.PluginName, Properties.Resources.NewAppointment)
        { }

        public static string ButtonTypeID
        {
            get { return "{E7132CCA-3584-4fdf-A651-88C2F6661901}"; }
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            Appointment a = Document.AppointmentHandler.NewAppointment;
            // Only the date part is shown. The time of day is formatted by
            // NewAppointmentEndTimeButton.
            button.TextObject.Text = a.End.Date.ToShortDateString();
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // If no button matches the id, setup view is left alone. Otherwise the label is fixed
            // and normal text is locked.
            if (button != null)
            {
                button.FixedSetupViewText = Properties.Resources.EndDate;
                button.LockNormalText = true;
            }
        }
    }
}
