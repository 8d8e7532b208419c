/*
 * Shows the end time of the appointment being created on a display button. The text is formatted
 * by CalendarDocument.GetTime. In setup view the button shows a fixed EndTime label.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class NewAppointmentEndTimeButton : PluginButtonTypeClass<CalendarDocument>
    {
        public NewAppointmentEndTimeButton()
            : base(ButtonTypeID, Properties.Resources.NewAppointmentEndTimeButtonName, Properties.Resources.NewAppointmentEndTimeButtonInfo, Properties.Resources.PluginName, Properties.Resources.NewAppointment)
        { }

        public static string ButtonTypeID
        {
            get { return "{DF40E2B2-0992-4b45-8AD8-0029C89313A8}"; }
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            Appointment a = Document.AppointmentHandler.NewAppointment;
            // The time text comes from Document.GetTime, so it follows the document's own time
            // format rather than a fixed one.
            button.TextObject.Text = Document.GetTime(a.End);
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // When the id finds no button, nothing is changed. Otherwise the EndTime label is
            // fixed and normal text is locked.
            if (button != null)
            {
                button.FixedSetupViewText = Properties.Resources.EndTime;
                button.LockNormalText = true;
            }
        }
    }
}
