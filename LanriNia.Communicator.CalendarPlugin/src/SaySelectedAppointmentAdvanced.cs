/*
 * Speaks the selected appointment through the application's speech controller, using a user-set
 * template, or a separate sentence when no appointment is selected. Execute expands the
 * two-character codes %s, %t, %e, %i, %d and %p from left to right. ShowDialog edits both
 * templates and the wait flag and, on OK, replaces the property list. GetDetails joins the two
 * templates for display. All three read the properties with the same resource defaults.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class SaySelectedAppointmentAdvanced : PluginCommandClass<CalendarDocument>
    {
        public const string CommandID = "{4216A6CE-939B-42c8-8AB0-FD5A68D704A9}";
        public const string AppointmentSelectedStringProperty = "SpeakSelectedAppointmentString";
        public const string NoAppointmentSelectedStringProperty = "SpeakSelectedAppointmentNonSelecected";
        public const string WaitUntilFinishedProperty = "SpeakSelectedAppointmentWaitUntilFinished";

        public SaySelectedAppointmentAdvanced()
            : base(
            CommandID,
            Resources.SayAppointmentAdvancedActionName,
            Resources.SayAppointmentAdvancedActionDescription,
            Resources.PluginName,
            Resources.SelectedAppointmentsSubGroup)
        {
            // Makes the command configurable through ShowDialog below.
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // The selected ID is looked up among the appointments, and a null result leads to the
            // no-selection sentence.
            var app = Document.AppointmentHandler.GetAppointmentWithID(Document.AppointmentHandler.SelectedAppointmentID);
            string appointmentSelectedString = GetPropertyValue(properties, AppointmentSelectedStringProperty, Resources.DefaultSpeakSelectedAppointment);
            string noAppointmentSelectedString = GetPropertyValue(properties, NoAppointmentSelectedStringProperty, Resources.DefaultSpeakNoSelectedAppointment);
            bool waitUntilFinished = GetPropertyValue(properties, WaitUntilFinishedProperty, false);
            if (app == null)
            {
                Plugin.DisplayDocument.Application.Tools.SpeechController.SpeakSentence(noAppointmentSelectedString, waitUntilFinished);
            }
            else
            {
                string textLeft = appointmentSelectedString;
                string resultText = string.Empty;
                // Each pass copies the text before the next '%' and replaces the code after it.
                // For example, with a start of 14:30 and a description of "Dentist", "At %t: %d"
                // becomes "At 14:30: Dentist" (short time in the current culture).
                while (textLeft.Length > 0)
                {
                    int index = textLeft.IndexOf('%');
                    // A '%' that is the last character, or a template with no '%' left, is copied
                    // as it stands and ends the loop.
                    if (index == -1 || index == textLeft.Length-1 || textLeft.Length == 1)
                    {
                        resultText += textLeft;
                        break;
                    }
                    else
                    {
                        char parameter = textLeft[index+1];
                        if (parameter == 's') //Start start date
                        {
                            resultText += textLeft.Substring(0, index);
                            // Long date in the current culture; the time of day is dropped.
                            resultText += app.Start.Date.ToLongDateString();
                            textLeft = textLeft.Substring(index+2);
                        }
                        else if (parameter == 't') //Start start time
                        {
                            resultText += textLeft.Substring(0, index);
                            resultText += app.Start.ToString("t");
                            textLeft = textLeft.Substring(index+2);
                        }
                        else if (parameter == 'e') //Start end date
                        {
                            resultText += textLeft.Substring(0, index);
                            resultText += app.End.Date.ToLongDateString();
                            textLeft = textLeft.Substring(index+2);
                        }
                        else if (parameter == 'p') //Start period in text
                        {
                            resultText += textLeft.Substring(0, index);
                            // The %p code adds a period unless the text so far already ends with
                            // one when trimmed, then a line break. For example, "Hello %pBye"
                            // gives "Hello .", a newline, then "Bye".
                            if (!resultText.Trim().EndsWith("."))
                            {
                                resultText += ".";
                            }
                            resultText += Environment.NewLine;
                            textLeft = textLeft.Substring(index+2);
                        }
                        else if (parameter == 'd') //Start description in text
                        {
                            resultText += textLeft.Substring(0, index);
                            resultText += app.Description;
                            textLeft = textLeft.Substring(index+2);
                        }
                        else if (parameter == 'i') //Start end time
                        {
                            resultText += textLeft.Substring(0, index);
                            resultText += app.End.ToString("t");
                            textLeft = textLeft.Substring(index + 2);
                        }          
                        else
                        {
                            // An unknown code keeps the '%' as a literal and rescans from the next
                            // character, so "%%s" yields "%" followed by the start date.
                            resultText += textLeft.Substring(0, index+1);
                            textLeft = textLeft.Substring(index+1);
                        }
                    }
                }
                // The wait flag is passed through to SpeakSentence.
                this.Plugin.DisplayDocument.Application.Tools.SpeechController.SpeakSentence(resultText, waitUntilFinished);
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            var dialog = new SaySelectedAppointmentsAdvancedDialog();
            dialog.DialogText = Name;
            // A failure while reading the stored values is reported, and the dialog still opens
            // with the fields set so far.
            try
            {
                dialog.AppointmentsSelectedText = GetPropertyValue(properties, AppointmentSelectedStringProperty, Resources.DefaultSpeakSelectedAppointment);
                dialog.NoAppointmentsSelectedText = GetPropertyValue(properties, NoAppointmentSelectedStringProperty, Resources.DefaultSpeakNoSelectedAppointment);
                dialog.WaitUntilFinished = GetPropertyValue(properties, WaitUntilFinishedProperty, false);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the whole list is replaced with exactly these three entries; the wait flag
                // is stored as "True" or "False".
                properties.Clear();
                properties.Add(new PropertyClass(AppointmentSelectedStringProperty, dialog.AppointmentsSelectedText));
                properties.Add(new PropertyClass(NoAppointmentSelectedStringProperty, dialog.NoAppointmentsSelectedText));
                properties.Add(new PropertyClass(WaitUntilFinishedProperty, Convert.ToString(dialog.WaitUntilFinished)));
                return true;
            }
            // When the dialog is cancelled, the properties stay as they were.
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string appointmentsSelectedText = GetPropertyValue(properties, AppointmentSelectedStringProperty, Resources.DefaultSpeakSelectedAppointment);
            string noAppointmentsSelectedText = GetPropertyValue(properties, NoAppointmentSelectedStringProperty, Resources.DefaultSpeakNoSelectedAppointment);
            // Both templates joined, e.g. "Next: %d, Nothing selected".
            return appointmentsSelectedText + ", " + noAppointmentsSelectedText;
        }

    }
}
