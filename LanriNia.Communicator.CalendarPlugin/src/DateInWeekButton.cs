/*
 * Shows one day of the selected week on each button of a list. The button's list index (0–6) picks
 * the day from the week handler, and the button text is that day's day-of-month. When the
 * "showAppointments" property is exactly "1" and the day has appointments, the button also gets
 * the configured appointment picture, or a trailing "*" if no picture path is set. Before buttons
 * update, the selected-day and holiday colors are read once into the shared document, and
 * GetAttributes uses them to color the selected day, or holidays and Sundays. StartEdit and
 * StopEdit share one cached editor control that holds the showAppointments flag.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.CalendarPlugin.UserControls;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class DateInWeekButton : MultiStateButtonType<CalendarDocument>
    {
        /// <summary>
        /// Property key for the 0/1 flag. UpdateButtonAfterSelection and StartEdit read it, and
        /// StopEdit writes it.
        /// </summary>
        private const string _showAppointmentsProperty = "showAppointments";
        /// <summary>
        /// Created lazily by StartEdit and set back to null by StopEdit, so calling StopEdit
        /// without a prior StartEdit yields an empty property list.
        /// </summary>
        private ShowIfButtonHasAppointment _userControl;

        public static string ButtonTypeID
        {
            get { return "{0E6A4A08-D7A1-4c93-B752-7BC0DDB4F567}"; }
        }


        public DateInWeekButton()
            : base(ButtonTypeID, Resources.DateInWeekButtonName, Resources.SelectedWeekDayButtonInfo,
                   Resources.PluginName, Resources.Day)
        {
            // Marks this as a list type, so each button carries a ListIndex that is used as the
            // day position in the week.
            IsList = true;
            DefaultCommands = new List<string>();
            DefaultCommands.Add(SelectDayCommand.CommandID);
            _userControl = null;
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            var displayButton = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            // Only list indices 0 to 6 map to a day of the week, so any eighth or later button is
            // left unchanged.
            if (displayButton == null || displayButton.ButtonType.ListIndex >= 7)
            {
                return;
            }

            var date = Document.WeekHandler.GetWeekDay(displayButton.ButtonType.ListIndex);
            string showAppointments = GetPropertyValue(properties, _showAppointmentsProperty);
            // Text is the day-of-month alone, e.g. a date on the 5th gives "5".
            string text = date.Day.ToString();
            // Only the appointment picture that an earlier update set is taken off; a picture of the
            // button's own stays.
            if (displayButton.PictureFileName == Settings.Default.AppointmentPicturePath)
            {
                displayButton.PictureFileName = string.Empty;
            }
            // Only the exact string "1" enables the marker; a null or any other value leaves the
            // day unmarked.
            if (string.Compare(showAppointments, "1", false) == 0 && Document.AppointmentHandler.DayHasAppointments(date))
            {
                var fileName = Settings.Default.AppointmentPicturePath;
                // With an empty picture path the marker goes into the text instead, e.g. "5"
                // becomes "5*".
                if (fileName.Equals(string.Empty))
                {
                    text += "*";
                }
                else
                {
                    displayButton.PictureFileName = fileName;
                }
            }
            displayButton.TextObject.Text = text;
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            // Each pair of colors is read from the first button updated and then kept in the
            // document, because the flags are set here and not cleared, so later buttons reuse
            // them.
            if (!Document.SelectedColorInit)
            {
                Document.SelectedDayBorderColor = GetPluginPropertyValue("{CF991B05-DA30-41b8-A8D8-AFE3C3989427}", button);
                Document.SelectedDayBGColor = GetPluginPropertyValue("{79308C81-6905-4e4a-9D09-67840B1D854B}", button);
                Document.SelectedColorInit = true;
            }
            if (!Document.HolidayColorInit)
            {
                Document.HolidayBorderColor = GetPluginPropertyValue("{3F0303D1-6A3E-4f60-9427-0E2B25DBEDD4}", button);
                Document.HolidayBGColor = GetPluginPropertyValue("{50E1FC62-6163-4721-A1B8-8DA12EAE4527}", button);
                Document.HolidayColorInit = true;
            }
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            var attributes = new ButtonAttributes();
            var date = Document.WeekHandler.GetWeekDay(index);

            // The selected day takes precedence: holiday coloring is considered only when the day
            // is not selected or the selected-day colors are not yet loaded.
            if (Document.SelectedColorInit && Document.IsSelectedDay(date))
            {
                attributes.BGColor = Convert.ToInt32(Document.SelectedDayBGColor);
                attributes.BorderColor = Convert.ToInt32(Document.SelectedDayBorderColor);
                // A background of -1 keeps the default transparency; any other value turns
                // transparency off so the color is visible.
                if (attributes.BGColor != -1)
                {
                    attributes.Transparang = Tristate.False;
                }
            }
            else if (Document.HolidayColorInit)
            {
                // Sundays get the holiday colors even when they are not holidays.
                if (Document.IsHoliDay(date) || Document.IsSunday(date))
                {
                    attributes.BGColor = Convert.ToInt32(Document.HolidayBGColor);
                    attributes.BorderColor = Convert.ToInt32(Document.HolidayBorderColor);
                    if (attributes.BGColor != -1)
                    {
                        attributes.Transparang = Tristate.False;
                    }            
                }
            }
            return attributes;
        }


        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            // Reuses the control if StartEdit runs again before StopEdit has cleared it.
            if (_userControl == null)
            {
                _userControl = new ShowIfButtonHasAppointment();
            }

            string showAppointments = GetPropertyValue(properties, _showAppointmentsProperty);
            // Any value other than exactly "1", including a missing one, shows the option as 0.
            if (string.Compare(showAppointments, "1", false) == 0)
            {
                _userControl.ShowIfHasAppointment = 1;
            }
            else
            {
                _userControl.ShowIfHasAppointment = 0;
            }

            return _userControl;
        }

        public override List<IProperty> StopEdit()
        {
            var result = new List<IProperty>();
            if (_userControl != null)
            {
                int showAppointments = _userControl.ShowIfHasAppointment;
                // Stored as "0" or "1" via int.ToString, matching the "1" comparisons that read it
                // back.
                result.Add(new PropertyClass(_showAppointmentsProperty, showAppointments.ToString()));
            }
            // Dropping the control makes the next StartEdit build a fresh one.
            _userControl = null;
            return result;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            if (Document != null && Document.DisplayDocument != null)
            {
                var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
                if (button != null)
                {
                    string text = Resources.DateInWeekButtonSetupViewText;
                    // ListIndex is zero-based, while the setup text shows it one-based, e.g. index
                    // 0 replaces "%1%" with "1".
                    int buttonListIndex = button.ButtonType.ListIndex + 1;
                    text = text.Replace("%1%", buttonListIndex.ToString());
                    button.FixedSetupViewText = text;
                    button.LockNormalText = true;
                }
            }
        }
    }
}
