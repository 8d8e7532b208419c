/*
 * Sets the start of the appointment being created to the day currently selected in the calendar.
 * All the work is done in AppointmentHandler.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class NewAppoitmentSetSelectedStartDateCommand : PluginCommandClass<CalendarDocument>
    {
        public NewAppoitmentSetSelectedStartDateCommand()
            : base(CommandID, Properties.Resources.NewAppoitmentSetSelectedStartDateCommandName, Properties.Resources.NewAppoitmentSetSelectedStartDateCommandInfo, Properties.Resources.PluginName, Properties.Resources.NewAppointment)
        { }

        private static string CommandID
        {
            get { return "{C89F4EB5-F516-4440-84D1-53D8EB4FF686}"; }
        }

        public override void Execute(List<IProperty> properties)
        {
            // The selected day is read inside AppointmentHandler, so this command takes no
            // properties.
            Document.AppointmentHandler.SetNewAppointmentStartAsSelectedDate();
        }
    }
}
