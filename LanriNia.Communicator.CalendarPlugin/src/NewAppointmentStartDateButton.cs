/*
 * Shows the start date of the appointment being created on a display button, in short date format.
 * In setup view the button shows a fixed StartDate label instead.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class NewAppointmentStartDateButton : PluginButtonTypeClass<CalendarDocument>
    {
        public NewAppointmentStartDateButton()
            : base(ButtonTypeID, Properties.Resources.NewAppointmentStartDateButtonName, Properties.Resources.NewAppointmentStartDateButtonInfo, Properties.Resources.PluginName, Properties.Resources.NewAppointment)
        { }

        public static string ButtonTypeID
        {
            get { return "{10CC85E3-54EA-4194-ABD9-9EFB5FBFD3B7}"; }
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            Appointment a = Document.AppointmentHandler.NewAppointment;
            // The date is taken from Start on every update. The time part is dropped, and
            // NewAppointmentStartTimeButton shows it.
            button.TextObject.Text = a.Start.Date.ToShortDateString();
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // When no button matches the id, setup view is left unchanged. Otherwise the StartDate
            // label is fixed and normal text is locked.
            if (button != null)
            {
                button.FixedSetupViewText = Properties.Resources.StartDate;
                button.LockNormalText = true;
            }
        }
    }
}
