/*
 * Sets the start date of the appointment being created from the date button the user pressed, and
 * makes that date the document's selected day. Two button kinds are handled, a month-grid date and
 * a week-row date; any other button does nothing, and no properties are read.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Properties = LanriNia.Communicator.CalendarPlugin.Properties;

namespace LanriNia.Communicator.CalendarPlugin
{
    class NewAppointmentSetStartDateCommand : PluginCommandClass<CalendarDocument>
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public NewAppointmentSetStartDateCommand()
            : base(CommandID,
                Properties.Resources.NewAppointmentSetStartDateCommandName,
                Properties.Resources.NewAppointmentSetStartDateCommandInfo,
                Properties.Resources.PluginName,
                Properties.Resources.NewAppointment)
        {
            ButtonOnlyCommand = true;
        }

        #endregion

        #region PluginCommand implementation

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            DisplayButton pressedButton = Document.DisplayDocument.PressedButton;
            // GetDayMonth maps the month-grid list index to a date. It returns DateTime(1000, 1,
            // 1) for a cell with no date, and that cell is skipped.
            if (pressedButton.ButtonType.ButtonTypeID.Equals(DateInMonthButton.ButtonTypeID))
            {
                DateTime date = Document.GetDayMonth(pressedButton.ButtonType.ListIndex);
                if (!date.Equals(new DateTime(1000, 1, 1)))
                {
                    // Here the start date is set before the selected day, unlike the time
                    // commands, which update the selected day first.
                    Document.AppointmentHandler.SetNewAppointmentStartDate(date);
                    Document.SetSelectedDay(date);
                }
            }
            else if (pressedButton.ButtonType.ButtonTypeID.Equals(DateInWeekButton.ButtonTypeID) &&
                pressedButton.ButtonType.ListIndex < 7)
            {
                DateTime date = Document.WeekHandler.GetWeekDay(pressedButton.ButtonType.ListIndex);
                Document.AppointmentHandler.SetNewAppointmentStartDate(date);
                Document.SetSelectedDay(date);
            }
        }        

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
                return "{DE993543-49FF-43bf-9D42-AF343416377B}";
            }
        }

        #endregion
    }
}
