/*
 * Command whose Execute asks the appointment handler to show every appointment of the selected
 * day, ignoring its properties; it belongs to the plugin's Appointment group.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class ShowAppointmentsSelectedDayCommand : PluginCommandClass<CalendarDocument>
    {
        public static string CommandID
        {
            get { return "{1FD7C1B3-3598-4a52-8DB3-B1077C9AD9BC}"; }
        }

        public ShowAppointmentsSelectedDayCommand() : base(
            CommandID, 
            Resources.ShowAppointmentsSelectedDayCommandName,
            Resources.ShowAppointmentsSelectedDayCommandInfo,
            Resources.PluginName,
            Resources.Appointment)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.AppointmentHandler.ShowAllAppointmentsSelectedDay();
        }
    }
}
