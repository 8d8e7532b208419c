/*
 * Shows the start time of the appointment being created on a display button. The text is formatted
 * by CalendarDocument.GetTime. In setup view the button shows a fixed StartTime label.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class NewAppointmentStartTimeButton : PluginButtonTypeClass<CalendarDocument>
    {
        public NewAppointmentStartTimeButton()
            : base(ButtonTypeID, Properties.Resources.NewAppointmentStartTimeButtonName, Properties.Resources.NewAppointmentStartTimeButtonInfo, Properties.Resources.PluginName, Properties.Resources.NewAppointment)
        { }

        public static string ButtonTypeID
        {
            get { return "{F6555AF4-DCF9-49ce-8695-7D5F620BBA55}"; }
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            Appointment a = Document.AppointmentHandler.NewAppointment;
            // The text comes from Document.GetTime, so start and end time buttons share one
            // format.
            button.TextObject.Text = Document.GetTime(a.Start);
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // A missing button is skipped. Otherwise the StartTime label is fixed and normal text
            // is locked.
            if (button != null)
            {
                button.FixedSetupViewText = Properties.Resources.StartTime;
                button.LockNormalText = true;
            }
        }
    }
}
