/*
 * Flips the reminder flag of the appointment being created. NewAppointmentHasReminderButton reads
 * the same flag on its next update.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class NewAppointmentTogleReminderCommand : PluginCommandClass<CalendarDocument>
    {
        public NewAppointmentTogleReminderCommand()
            : base(CommandID, Properties.Resources.NewAppointmentTogleReminderCommandName, Properties.Resources.NewAppointmentTogleReminderCommandInfo, Properties.Resources.PluginName, Properties.Resources.NewAppointment)
        { }

        /// <summary>
        /// This id is private, unlike most command ids here, so other classes cannot refer to it.
        /// </summary>
        private static string CommandID
        {
            get { return "{F4B384E8-5E60-40c0-810F-3CAF2B662629}"; }
        }

        public override void Execute(List<IProperty> properties)
        {
            // Each run inverts the flag, so two runs in a row restore the first state.
            Document.AppointmentHandler.TogleNewAppointmentHasReminder();
        }
    }
}
