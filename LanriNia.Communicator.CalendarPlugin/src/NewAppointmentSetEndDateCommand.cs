/*
 * Sets the end date of the appointment being created from the calendar button that was just
 * pressed, and selects that same day. Month-grid buttons give a date through GetDayMonth, and week
 * buttons through WeekHandler.GetWeekDay. A press on any other button type changes nothing.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class NewAppointmentSetEndDateCommand : PluginCommandClass<CalendarDocument>
    {
        public NewAppointmentSetEndDateCommand()
            : base(CommandID, Properties.Resources.NewAppointmentSetEndDateCommandName, Properties.Resources.NewAppointmentSetEndDateCommandInfo, Properties.Resources.PluginName, Properties.Resources.NewAppointment)
        {
            // The command is marked as button-only because Execute needs a pressed button to work.
            ButtonOnlyCommand = true;
        }

        public static string CommandID
        {
            get { return "{AD108194-2247-46d5-81F0-4B3044A8F063}"; }
        }

        public override void Execute(List<IProperty> properties)
        {
            // With no pressed button the command does nothing.
            VSCommunicatorLib.DisplayButton button = Document.DisplayDocument.PressedButton;
            // Get the pressed button
            if (button != null)
            {
                // The button type id decides how its list index becomes a date.
                if (button.ButtonType.ButtonTypeID.Equals(DateInMonthButton.ButtonTypeID))
                {
                    System.DateTime d = Document.GetDayMonth(button.ButtonType.ListIndex);
                    // When GetDayMonth returns 1 January 1000, neither the end date nor the
                    // selection is changed.
                    if (!d.Equals(new System.DateTime(1000, 1, 1)))
                    {
                        Document.AppointmentHandler.SetNewAppointmentEndDate(d);
                        Document.SetSelectedDay(d);
                    }
                }
                else if (button.ButtonType.ButtonTypeID.Equals(DateInWeekButton.ButtonTypeID))
                {
                    // Only list indexes 0 to 6 are mapped to weekdays. Higher indexes are ignored.
                    if (button.ButtonType.ListIndex < 7)
                    // Then it is a DateInWeekButton
                    {
                        System.DateTime d = Document.WeekHandler.GetWeekDay(button.ButtonType.ListIndex);
                        Document.AppointmentHandler.SetNewAppointmentEndDate(d);
                        Document.SetSelectedDay(d);
                    }
                }
            }
        }
    }
}
