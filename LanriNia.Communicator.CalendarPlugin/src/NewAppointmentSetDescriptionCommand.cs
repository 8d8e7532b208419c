/*
 * Sets the description of the appointment being created from the text of the active message
 * window. NewAppointmentDescriptionInMessageWindowCommand does the reverse, copying the
 * description into that window.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class NewAppointmentSetDescriptionCommand : PluginCommandClass<CalendarDocument>
    {
        public NewAppointmentSetDescriptionCommand()
            : base(CommandID, Properties.Resources.NewAppointmentSetDescriptionCommandName, Properties.Resources.NewAppointmentSetDescriptionCommandInfo, Properties.Resources.PluginName, Properties.Resources.NewAppointment)
        { }

        public static string CommandID
        {
            get { return "{935523D5-F316-426f-A7D6-D2A9EB6E1FB7}"; }
        }

        public override void Execute(List<IProperty> properties)
        {
            // The whole window text is passed on as it stands, including empty text.
            Document.AppointmentHandler.SetNewAppointmentDescription(Document.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text);
        }
    }

}
