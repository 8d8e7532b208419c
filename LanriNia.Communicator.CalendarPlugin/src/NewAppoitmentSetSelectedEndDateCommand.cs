/*
 * Sets the end of the appointment being created to the day currently selected in the calendar,
 * through AppointmentHandler.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class NewAppoitmentSetSelectedEndDateCommand : PluginCommandClass<CalendarDocument>
    {
        public NewAppoitmentSetSelectedEndDateCommand()
            : base(CommandID, Properties.Resources.NewAppoitmentSetSelectedEndDateCommandName, Properties.Resources.NewAppoitmentSetSelectedEndDateCommandInfo, Properties.Resources.PluginName, Properties.Resources.NewAppointment)
        { }

        /// <summary>
        /// Renaming or moving this class changes the id, and saved references to it would then no
        /// longer match.
        /// </summary>
        public static string CommandID
        {
            // The id returned here is the full type name of this command.
            get { return typeof(NewAppoitmentSetSelectedEndDateCommand).FullName; }
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.AppointmentHandler.SetNewAppointmentEndAsSelectedDate();
        }
    }
}
