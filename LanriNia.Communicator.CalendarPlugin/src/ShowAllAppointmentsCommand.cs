/*
 * Command whose Execute asks the document's appointment handler to show all future appointments;
 * the properties passed in are not used, and the command is grouped under Appointment.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class ShowAllAppointmentsCommand : PluginCommandClass<CalendarDocument>
    {
        public static string CommandID
        {
            get { return "{1537DBEC-17B4-4baa-B908-5A78DABD0A2B}"; }
        }

        public ShowAllAppointmentsCommand() : base(
            CommandID, 
            Resources.ShowAllFutureAppointmentsCommandName,
            Resources.ShowAllFutureAppointmentsCommandInfo,
            Resources.PluginName,
            Resources.Appointment)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.AppointmentHandler.ShowAllFutureAppointments();
        }
    }
}
