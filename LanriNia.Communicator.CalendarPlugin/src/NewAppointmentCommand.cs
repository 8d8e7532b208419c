/*
 * Starts a new appointment, with an option chosen in a dialog that controls whether it is created
 * with a reminder. ShowDialog stores that choice as a single boolean property. Execute passes it
 * to AppointmentHandler.CreateNewAppointment. GetDetails shows the Reminder resource only when the
 * option is set.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class NewAppointmentCommand : PluginCommandClass<CalendarDocument>
    {
        public NewAppointmentCommand()
            : base(CommandID, Properties.Resources.NewAppointmentCommandName, Properties.Resources.NewAppointmentCommandInfo, Properties.Resources.PluginName, Properties.Resources.NewAppointment)
        {
            HasDialog = true;
        }

        public static string CommandID
        {
            get { return "{D4D92951-173A-4f8f-821B-E14341DE1DB9}"; }
        }

        /// <summary>
        /// Property key for the reminder option. It is saved as the text of a bool.
        /// </summary>
        private const string DefaultWithReminderPropertyName = "DefaultWithReminder";

        public override void Execute(List<IProperty> properties)
        {
            // A missing property means false, so a new appointment starts without a reminder
            // unless the option was saved.
            bool reminder = GetPropertyValue(properties, DefaultWithReminderPropertyName, false);
            Document.AppointmentHandler.CreateNewAppointment(reminder);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            var dialog = new NewAppointmentActionDialog();
            dialog.DialogText = Name;
            // A failure while reading the saved value is reported, and the dialog still opens.
            try
            {
                dialog.DefaultWithReminder = GetPropertyValue(properties, DefaultWithReminderPropertyName, false);

            }
            catch (System.Exception err)
            {
                ExceptionHandler.ShowException(err);
            }

            // Cancelling returns false without touching the saved properties.
            if (dialog.ShowDialog() != DialogResult.OK)
                return false;

            // The list is replaced with this one entry, written through bool.ToString as "True" or
            // "False".
            properties.Clear();
            properties.Add(new PropertyClass(DefaultWithReminderPropertyName, dialog.DefaultWithReminder.ToString()));
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            // With the option off or missing, the details text is empty.
            if (GetPropertyValue(properties, DefaultWithReminderPropertyName, false))
                return Properties.Resources.Reminder;

            return string.Empty;
        }
    }
}
