/*
 * Speaks the currently selected appointment through the application's speech controller, built
 * from up to five parts that are each switched on or off by a boolean property. ShowDialog loads
 * the five flags into a SaySelectedAppointmentCommandDialog, with true for any that are missing.
 * On OK it rewrites the property list with all five. Execute reads the flags back and joins the
 * chosen parts with commas. If no appointment matches the selected ID, nothing is spoken.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin
{
    class SaySelectedAppointmentCommand : PluginCommandClass<CalendarDocument>
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public SaySelectedAppointmentCommand()
            : base(CommandID,
                Properties.Resources.SayAppointmentCommandName,
                Properties.Resources.SayAppointmentCommandInfo,
                Properties.Resources.PluginName,
                Properties.Resources.SelectedAppointmentsSubGroup)
        {
            HasDialog = true;
        }

        #endregion

        #region PluginCommand implementation

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            // Each flag defaults to true, so a command with no stored properties speaks every
            // part.
            bool bSayStartDate = GetPropertyValue(properties, _sayStartDate, true);
            bool bSayStartTime = GetPropertyValue(properties, _sayStartTime, true);
            bool bSayEndDate = GetPropertyValue(properties, _sayEndDate, true);
            bool bSayEndTime = GetPropertyValue(properties, _sayEndTime, true);
            bool bSayDescription = GetPropertyValue(properties, _sayDescription, true);
            // GetAppointmentWithID can return null here, for example when nothing is selected, and
            // the check below then skips speaking.
            Appointment appointment = Document.AppointmentHandler.GetAppointmentWithID(Document.AppointmentHandler.SelectedAppointmentID);

            if (appointment != null)
            {
                String wrat = string.Empty;

                // The start label is spoken once. With the date on, the sentence is the label,
                // then the long date, then the short time if that flag is on. With only the time
                // on, the label is appended after ", " and the time follows it.
                if (bSayStartDate)
                {
                    wrat = Properties.Resources.AppointmentStart;
                    wrat += ", " + appointment.Start.Date.ToLongDateString();
                }
                if (bSayStartTime)
                {
                    if (!bSayStartDate)
                    {
                        wrat += ", " + Properties.Resources.AppointmentStart;
                    }
                    wrat += ", " + appointment.Start.ToString("t");
                }
                // The end part follows the same pattern: the label is added with the date, or
                // before the time when the date flag is off.
                if (bSayEndDate)
                {
                    wrat += ", " + Properties.Resources.AppointmentEnd;
                    wrat += ", " + appointment.End.Date.ToLongDateString();
                }
                if (bSayEndTime)
                {
                    if (!bSayEndDate)
                    {
                        wrat += " , " + Properties.Resources.AppointmentEnd;
                    }
                    wrat += ", " + appointment.End.ToString("t");
                }
                // The description is appended as it is, after all the date and time parts.
                if (bSayDescription)
                {
                    wrat += ", " + appointment.Description;
                }
            
                // The whole sentence is built first and handed to the speech controller in a
                // single call.
                Document.DisplayDocument.Application.Tools.SpeechController.SpeakSentence(wrat, false);
            }
        }

        /// <summary>
        /// Shows dialog when adding new command.
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties)
        {
            SaySelectedAppointmentCommandDialog dialog = new SaySelectedAppointmentCommandDialog();
            dialog.DialogText = Name;
            dialog.StartDate = GetPropertyValue(properties, _sayStartDate, true);
            dialog.StartTime = GetPropertyValue(properties, _sayStartTime, true);
            dialog.EndDate = GetPropertyValue(properties, _sayEndDate, true);
            dialog.EndTime = GetPropertyValue(properties, _sayEndTime, true);
            dialog.AppointmentDescription = GetPropertyValue(properties, _sayDescription, true);

            // Cancelling returns false and keeps the stored flags unchanged.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }

            // All five flags are always written, so after the dialog the defaults in Execute are
            // no longer used.
            properties.Clear();
            properties.Add(new PropertyClass(_sayStartDate, dialog.StartDate.ToString()));
            properties.Add(new PropertyClass(_sayStartTime, dialog.StartTime.ToString()));
            properties.Add(new PropertyClass(_sayEndTime, dialog.EndTime.ToString()));
            properties.Add(new PropertyClass(_sayEndDate, dialog.EndDate.ToString()));
            properties.Add(new PropertyClass(_sayDescription, dialog.AppointmentDescription.ToString()));

            return true;
        }

        /// <summary>
        /// Returns command properties summary.
        /// </summary>
        /// <returns>Properties summary</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            // No summary is produced for this command, whatever its flags are.
            return string.Empty;
        }

        #endregion

        #region Constants

        /// <summary>
        /// These names are the property keys shared by Execute and ShowDialog.
        /// </summary>
        public const string _sayStartDate = "StartDate";
        public const string _sayStartTime = "StartTime";
        public const string _sayEndDate = "EndDate";
        public const string _sayEndTime = "EndTime";
        public const string _sayDescription = "Description";

        #endregion

        #region Properties

        /// <summary>
        /// Gets command id.
        /// </summary>
        public static string CommandID
        {
            get
            {
                // This fixed GUID string is passed to the base constructor as the command's
                // identifier.
                return "{6E898029-D2C3-41cc-AED7-5041E8C82B84}";
            }
        }

        #endregion
    }
}
