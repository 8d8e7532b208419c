/*
 * Sets the end time of the appointment being created, either from a pressed time-list button or
 * from a fixed time stored in the command's properties. ShowDialog loads a
 * SetStartEndTimeActionDialog from the stored properties. On OK it rewrites them with the
 * "UsePredifined" flag, and with the time as DateTime ticks only when that flag is false. Execute
 * and GetDetails read the same two properties back: a missing flag means true, and a missing time
 * reads as "-1", which means no time is set. In both modes only the hour and minute are kept and
 * joined to the document's selected day, with seconds at zero.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.Utilities;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin
{
    class NewAppointmentSetEndTimeCommand : PluginCommandClass<CalendarDocument>
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public NewAppointmentSetEndTimeCommand()
            : base(CommandID, 
                Properties.Resources.NewAppointmentSetEndTimeCommandName,
                Properties.Resources.NewAppointmentSetEndTimeCommandInfo,
                Properties.Resources.PluginName,
                Properties.Resources.NewAppointment)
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
            DisplayDocument displayDocument = Document.DisplayDocument;
            // With no stored flag the default is true, so a command saved without its dialog uses
            // the pressed-button mode.
            bool usePredifined = GetPropertyValue(properties, UsePredifinedPropertyName, true);

            if (usePredifined)
            {
                DisplayButton pressedButton = displayDocument.PressedButton;
                // If no button was pressed, or the pressed button is not a time-select button, the
                // method does nothing.
                if (pressedButton != null &&
                    pressedButton.ButtonType.ButtonTypeID.Equals(TimeSelectButton.ButtonTypeID))
                {
                    int index = pressedButton.ButtonType.ListIndex;
                    // The highest list index among time-select buttons on the active page, plus
                    // one, is taken as the number of buttons per row. Example: buttons indexed 0
                    // to 3 give 4, so pressing index 2 at scroll level 3 selects entry 2 + 3 * 4 =
                    // 14.
                    int btnInRow = displayDocument.Display.ActivePage.GetHighestListIndexByType(TimeSelectButton.ButtonTypeID) + 1;
                    index += Document.AppointmentHandler.TimeListScrollLevel * btnInRow;
                    DateTime time = Document.AppointmentHandler.GetTime(index);
                    // GetTime returns DateTime(1000, 1, 1) for an entry with no time, and that
                    // entry is skipped.
                    if (!time.Equals(new DateTime(1000, 1, 1)))
                    {
                        DateTime selectedDay = Document.SelectedDay;
                        // Only the hour and minute of the list entry are used. For example,
                        // 14:30:45 becomes 14:30:00 on the selected day.
                        DateTime newDate = new DateTime(
                            selectedDay.Year, selectedDay.Month, selectedDay.Day,
                            time.Hour, time.Minute, 0);

                        // The selected day is updated before the new appointment's end time is
                        // set.
                        Document.SetSelectedDay(newDate);
                        Document.AppointmentHandler.SetNewAppointmentEndTime(newDate);
                    }
                }
            }
            else
            {
                string timeProp = GetPropertyValue(properties, TimePropertyName, "-1");
                // Convert.ToInt64 throws FormatException for a non-numeric string, and nothing in
                // Execute catches it.
                Int64 timeTicks = Convert.ToInt64(timeProp);
                if (timeTicks != -1)
                {
                    // The stored ticks only supply the time of day; the date part is replaced by
                    // the selected day below.
                    DateTime time = new DateTime(timeTicks);
                    DateTime selectedDay = Document.SelectedDay;
                    DateTime newDate = new DateTime(
                        selectedDay.Year, selectedDay.Month, selectedDay.Day,
                        time.Hour, time.Minute, 0);

                    Document.SetSelectedDay(newDate);
                    Document.AppointmentHandler.SetNewAppointmentEndTime(newDate);
                }
            }
        }

        /// <summary>
        /// Shows dialog when adding new command.
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties)
        {
            SetStartEndTimeActionDialog dialog = new SetStartEndTimeActionDialog();
            dialog.DialogText = Name;

            // If reading the stored values fails, the error is shown and the dialog still opens
            // with whatever values were set before the failure.
            try
            {
                dialog.Predifined = GetPropertyValue(properties, UsePredifinedPropertyName, true);
                string timeProp = GetPropertyValue(properties, TimePropertyName, "-1");
                Int64 timeTicks = Convert.ToInt64(timeProp);
                if (timeTicks != -1)
                {
                    DateTime time = new DateTime(timeTicks);
                    dialog.Time = time;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }

            // On cancel the method returns false and leaves the properties unchanged.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }

            // The list is replaced as a whole. In predefined mode no time is written, so any
            // earlier stored time is dropped.
            properties.Clear();
            properties.Add(new PropertyClass(UsePredifinedPropertyName,dialog.Predifined.ToString()));
            if (!dialog.Predifined)
            {
                properties.Add(new PropertyClass(TimePropertyName, dialog.Time.Ticks.ToString()));
            }

            return true;
        }

        /// <summary>
        /// Returns command properties summary.
        /// </summary>
        /// <returns>Properties summary</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            string details = string.Empty;
            bool usePredifined = GetPropertyValue(properties, UsePredifinedPropertyName, true);

            // The summary is the ListedTime resource in predefined mode. Otherwise it is the
            // stored time in short "t" format, or empty when no time is stored.
            if (usePredifined)
            {
                details = Properties.Resources.ListedTime;
            }
            else
            {
                string timeProp = GetPropertyValue(properties, TimePropertyName, "-1");
                Int64 timeTicks = Convert.ToInt64(timeProp);
                if (timeTicks != -1)
                {
                    DateTime time = new DateTime(timeTicks);
                    details = time.ToString("t");
                }
            }

            return details;
        }

        #endregion

        #region Constants

        /// <summary>
        /// These keys are shared by Execute, ShowDialog and GetDetails.
        /// </summary>
        const string UsePredifinedPropertyName = "UsePredifined";
        const string TimePropertyName = "Time";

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
                return "{456A6B4D-FD68-4720-AD4C-A78E0356FF78}";
            }
        }

        #endregion
    }
}
