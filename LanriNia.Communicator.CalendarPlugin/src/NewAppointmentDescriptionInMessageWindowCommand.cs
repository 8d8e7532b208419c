/*
 * Copies the description of the appointment being created into the active message window, so the
 * text can be edited there. NewAppointmentSetDescriptionCommand copies it back.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class NewAppointmentDescriptionInMessageWindowCommand : PluginCommandClass<CalendarDocument>
    {
        public NewAppointmentDescriptionInMessageWindowCommand()
            : base(CommandID, Properties.Resources.SetDescriptionMessageWindowCommandName, Properties.Resources.SetDescriptionMessageWindowCommandInfo, Properties.Resources.PluginName, Properties.Resources.NewAppointment)
        { }

        public static string CommandID
        {
            get { return "{3D94DEEB-61DA-449a-ADBE-1129D4A53C89}"; }
        }

        public override void Execute(List<IProperty> properties)
        {
            // Whatever text the active message window holds is replaced completely.
            Document.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text = Document.AppointmentHandler.NewAppointment.Description;
        }
    }

}
