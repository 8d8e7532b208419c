/*
 * Edits the appointment selected in the calendar document and then, if a page name was configured,
 * navigates to that page. The command's only setting is a page name held in the property list
 * under one key. ShowDialog collects it from a dialog and rewrites the list. Execute reads it back
 * to decide whether to navigate, and GetDetails returns it as the command's summary text. An empty
 * or missing page name means the edit runs without any navigation.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.CalendarPlugin.Dialogs;

namespace LanriNia.Communicator.CalendarPlugin
{
    class EditAppointmentCommand : PluginCommandClass<CalendarDocument>
    {
        public static string CommandID
        {
            get
            {
                return "{9B5F62AB-F9C1-4b54-A7CC-DBF713DB5B61}";
            }
        }

        /// <summary>
        /// Key for the single stored property; every reader uses an empty string as the default
        /// when it is absent.
        /// </summary>
        public const string PageNameProperty = "PageName";

        public EditAppointmentCommand() : 
            base(CommandID, 
                Properties.Resources.EditSelectedAppointmentCommandName, 
                Properties.Resources.EditSelectedAppointmentCommandInfo, 
                Properties.Resources.PluginName, 
                Properties.Resources.SelectedAppointmentsSubGroup)
        {
            // Tells the base class this command has settings, edited through ShowDialog.
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            string pageName = GetPropertyValue(properties, PageNameProperty, string.Empty);

            bool ok = Document.AppointmentHandler.EditSelectedAppointment();

            // Navigation needs both a page name and a true result from the edit. For example, with
            // PageName "Calendar" but a false result, the current page stays shown.
            if (pageName != string.Empty && ok)
            {
                Document.DisplayDocument.Application.Tools.NavigationHandler.GoToPage(pageName);
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            EditAppointmentAndGotoCommandDialog dialog = new EditAppointmentAndGotoCommandDialog(Document.DisplayDocument);
            dialog.DialogText = Name;
            // Pre-fills the dialog with the saved page name, or blank on first setup.
            dialog.PageName = GetPropertyValue(properties, PageNameProperty, string.Empty);
            // On cancel the method returns false before touching the list, so the earlier settings
            // are kept.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;

            // Clearing first leaves the list holding exactly one entry, the page name, whatever it
            // held before.
            properties.Clear();

            properties.Add(new PropertyClass(PageNameProperty, dialog.PageName));
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            return GetPropertyValue(properties, PageNameProperty, string.Empty);
        }
    }
}
