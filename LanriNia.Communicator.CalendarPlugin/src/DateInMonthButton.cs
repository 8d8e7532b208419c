/*
 * Fills a calendar grid cell with the day of the month for its list position. It can also mark
 * days that have appointments, either with a "*" or with a configured picture.
 * UpdateButtonAfterSelection sets the cell's text, picture and visibility. OnBeforeUpdateButton
 * copies the selected-day and holiday colours from plugin properties into the shared
 * CalendarDocument once. GetAttributes then uses those colours to paint each cell. StartEdit and
 * StopEdit move the two per-button options between the stored properties and a DayUserControl.
 * They are meant to be called as a pair.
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
    public class DateInMonthButton : MultiStateButtonType<CalendarDocument>
    {
        #region private defines

        /// <summary>
        /// Property keys kept with each button; only the exact value "1" turns an option on, and a
        /// missing property counts as off.
        /// </summary>
        private const string _showAppointmentsProperty = "showAppointments";
        private const string _hideIfHasNoDate          = "hideIfNoDate";

        #endregion

        #region private members

        /// <summary>
        /// Created on the first StartEdit and set back to null by StopEdit, so each edit session
        /// after a StopEdit starts with a new control.
        /// </summary>
        private DayUserControl _userControl;

        // Picture and text placement each button had before the appointment picture replaced them.
        private Dictionary<int, KeyValuePair<string, TextPlacement>> _savedLooks = new Dictionary<int, KeyValuePair<string, TextPlacement>>();

        #endregion

        #region public properties

        public static string ButtonTypeID
        {
            get { return "{5E1C3720-C7F4-4fb1-8FB2-688E23B7D637}"; }
        }

        #endregion

        #region Constructore

        public DateInMonthButton()
            : base (ButtonTypeID, 
                    Resources.DateInMonthButtonName, Resources.DateInMonthButtonInfo, Resources.PluginName, Resources.Day)
        {
            // Marks this as a list button type, so each grid cell gets its own ListIndex, which is
            // passed to Document.GetDayMonth below.
            IsList = true;
            DefaultCommands = new List<string>();
            DefaultCommands.Add(SelectDayCommand.CommandID);
            _userControl = null;
        }

        #endregion

        #region Protected overrides

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                string showAppointments = GetPropertyValue(properties, _showAppointmentsProperty);
                string hideIfNoDate     = GetPropertyValue(properties, _hideIfHasNoDate);

                // Visibility is reset first so a cell hidden for having no date shows again once a
                // later month gives it one.
                button.Visible = true;
                KeyValuePair<string, TextPlacement> savedLook;
                // The saved look is restored before anything else. Otherwise, when a day keeps its
                // appointments, the capture below would save the appointment picture itself as the
                // "original" look.
                if (_savedLooks.TryGetValue(buttonID, out savedLook))
                {
                    button.PictureFileName = savedLook.Key;
                    button.TextObject.TextPlacement = savedLook.Value;
                    _savedLooks.Remove(buttonID);
                }
                DateTime date = Document.GetDayMonth(button.ButtonType.ListIndex);
                // Document.GetDayMonth returns 1 January 1000 for cells with no date in the
                // current month. This code treats that value as an empty cell here and in
                // GetAttributes.
                if (!date.Equals(new DateTime(1000, 1, 1)))
                {
                    string buttonText = date.Day.ToString();
                    // With showAppointments "1" and appointments on the 15th, the text becomes
                    // "15" plus a marker. That gives "15*" when no picture path is set; otherwise
                    // the text stays "15" over the picture.
                    if ((String.Compare(showAppointments, "1", false) == 0) && (Document.AppointmentHandler.DayHasAppointments(date)))
                    {
                        string appointmentPicturePath = Settings.Default.AppointmentPicturePath;
                        if (appointmentPicturePath.Equals(String.Empty))
                        {
                           buttonText += "*";
                        }
                        else
                        {
                            // The button's current picture and text placement are stored under its
                            // ID so the next update can restore them.
                            _savedLooks[buttonID] = new KeyValuePair<string, TextPlacement>(button.PictureFileName, button.TextObject.TextPlacement);
                            button.PictureFileName = appointmentPicturePath;
                            // Centred so the day number sits on top of the appointment picture.
                            button.TextObject.TextPlacement = TextPlacement.Center;
                        }
                    }
                    button.TextObject.Text = buttonText;
                }
                else
                {
                    button.TextObject.Text = String.Empty;

                    // Hiding happens only for empty cells; otherwise they stay visible with blank
                    // text.
                    if (String.Compare(hideIfNoDate, "1", false) == 0)
                    {
                        button.Visible = false;
                    }
                }
            }
        }

        protected override void  OnBeforeUpdateButton(DisplayButton button)
        {
            // Each colour pair is read from plugin properties only once per document. The Init
            // flags also control whether GetAttributes applies any colour at all.
            if (!Document.SelectedColorInit)
            {
                Document.SelectedDayBorderColor = GetPluginPropertyValue("{CF991B05-DA30-41b8-A8D8-AFE3C3989427}", button);
                Document.SelectedDayBGColor     = GetPluginPropertyValue("{79308C81-6905-4e4a-9D09-67840B1D854B}", button);
                Document.SelectedColorInit      = true;
            }

            if (!Document.HolidayColorInit)
            {
                Document.HolidayBorderColor = GetPluginPropertyValue("{3F0303D1-6A3E-4f60-9427-0E2B25DBEDD4}", button);
                Document.HolidayBGColor     = GetPluginPropertyValue("{50E1FC62-6163-4721-A1B8-8DA12EAE4527}", button);
                Document.HolidayColorInit   = true;
            }
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            ButtonAttributes buttonAttributes = new ButtonAttributes();
            DateTime date = Document.GetDayMonth(index);

            // Empty cells can't be selected.
            if (date.Equals(new DateTime(1000, 1, 1)))
            {
                buttonAttributes.Selectable = Tristate.False;
            }

            // The selected day wins over holiday or Sunday colouring, because of the else-if.
            // Before OnBeforeUpdateButton has set the flags, no colours are applied.
            if (Document.SelectedColorInit && Document.IsSelectedDay(date))
            {
                buttonAttributes.BGColor = Convert.ToInt32(Document.SelectedDayBGColor);
                buttonAttributes.BorderColor = Convert.ToInt32(Document.SelectedDayBorderColor);

                // Transparang is turned off only when the background colour is not -1. Otherwise
                // the attribute keeps its default.
                if (buttonAttributes.BGColor != -1)
                    buttonAttributes.Transparang = Tristate.False;
            }
            else if (Document.HolidayColorInit && (Document.IsHoliDay(date) || Document.IsSunday(date)))
            {
                buttonAttributes.BGColor = Convert.ToInt32(Document.HolidayBGColor);
                buttonAttributes.BorderColor = Convert.ToInt32(Document.HolidayBorderColor);

                if (buttonAttributes.BGColor != -1)
                    buttonAttributes.Transparang = Tristate.False;
            }

            return buttonAttributes;    
        }

        #endregion

        #region IButtonPropertyInterface methods

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (_userControl == null)
            {
                _userControl = new DayUserControl();
            }

            string showAppointments = GetPropertyValue(properties, _showAppointmentsProperty);
            string hideIfNoDate     = GetPropertyValue(properties, _hideIfHasNoDate);

            // Only "1" maps to 1; an empty, missing or other value maps to 0.
            if (String.Compare(showAppointments, "1", false) == 0)
            {
                _userControl.ShowAppointment = 1;
            }
            else
            {
                _userControl.ShowAppointment = 0;
            }

            if (String.Compare(hideIfNoDate, "1", false) == 0)
            {
                _userControl.HideIfHasNoDate = 1;
            }
            else
            {
                _userControl.HideIfHasNoDate = 0;
            }

            return _userControl;
        }

        public override List<IProperty> StopEdit()
        {
            List<IProperty> properties = new List<IProperty>();

            // If StopEdit runs without an earlier StartEdit, an empty list is returned.
            if (_userControl != null)
            {
                // These values are stored as text and later compared with "1" by StartEdit and
                // UpdateButtonAfterSelection.
                properties.Add(new PropertyClass(_showAppointmentsProperty, _userControl.ShowAppointment.ToString()));
                properties.Add(new PropertyClass(_hideIfHasNoDate, _userControl.HideIfHasNoDate.ToString()));
            }

            _userControl = null;
            return properties;
        }

        public override void  UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            if (Document != null && Document.DisplayDocument != null)
            {
                DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
                if (button != null)
                {
                    string text = Resources.DateInMonthSetupViewText;
                    // The list index is zero-based, so the first cell is shown as "1" in place of
                    // "%1%".
                    text = text.Replace("%1%", (button.ButtonType.ListIndex + 1).ToString());
                    button.FixedSetupViewText = text;
                    button.LockNormalText = true;
                }
            }
        }

  
        #endregion
    }
}
