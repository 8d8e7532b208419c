/*
 * Shows the selected day as text, optionally marked when the day has appointments and extended
 * with a holiday name. UpdateButton builds the text from the document's selected date, and its
 * format depends on whether the current culture is Japanese. The showAppointments property is
 * edited through a user control: StartEdit creates or reuses the control and loads the stored
 * value, and StopEdit reads the value back into a new property list and drops the control.
 * StopEdit therefore depends on StartEdit having been called first.
 */
using System;
using System.Collections.Generic;

using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.CalendarPlugin.UserControls;

using VSCommunicatorLib;

namespace LanriNia.Communicator.CalendarPlugin
{
	/// <summary>
	/// Button that shows the date of the selected day
	/// </summary>
	internal class SelectedDayButtonType : PluginButtonTypeClass<CalendarDocument>
	{
		/// <summary>
		/// Gets the button type ID
		/// </summary>
		public static string ButtonTypeID
		{
			get
			{
				return "{EA43A73F-2FCF-42fb-9A77-0C002C7BD534}";
			}
		}

		private ShowIfButtonHasAppointment _userControl;

        #region Constants

        private const string ShowAppointmentsProperty     = "showAppointments";

        #endregion


        /// <summary>
		/// Initializes a new instance of the SelectedDayButtonType class.
		/// </summary>
		public SelectedDayButtonType()
			: base(ButtonTypeID, Resources.SelectedDayButtonTypeName, Resources.SelectedDayButtonTypeInfo, Resources.PluginName, Resources.Day)
		{
			_userControl = null;
		}

        /// <summary>
        /// Updates the button
        /// </summary>
        /// <param name="buttonID">The ID of the button</param>
        /// <param name="properties">Properties</param>
		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

			DateTime day             = Document.DateOfSelectedDay();
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
			string newText;
			// The Japanese culture gets the long date followed by the day name. Every other
			// culture gets the document's day name, a comma and the short date, for example a day
			// name followed by ", " and the short date.
			if(culture.Name == "ja-JP")
			{
				newText = day.ToLongDateString() + " " + day.ToString("dddd");
			}
			else
			{
				newText = Document.GetDayOfWeekAsString(day.DayOfWeek);
				newText += ", " + day.ToString("d");
            }

            string value = GetPropertyValue(properties, ShowAppointmentsProperty);
            // The comparison is case sensitive, and a missing property never equals "1". The
            // asterisk is added only when the property is exactly "1" and the day actually has
            // appointments.
            if (string.Compare(value, "1", false) == 0 &&  Document.AppointmentHandler.DayHasAppointments(day))
            {
                newText += "*";
            }

			// A holiday adds its name on a second line, after any asterisk.
			if(Document.IsHoliDay(day))
			{
				newText += Environment.NewLine + Document.GetHolidayName(day);
			}
            button.TextObject.Text = newText;
		}

		public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
		{
			// The control is created only once per edit session and reused if StartEdit is called
			// again before StopEdit.
			if(_userControl == null)
			{
				_userControl = new ShowIfButtonHasAppointment();
			}

			string value = GetPropertyValue(properties, ShowAppointmentsProperty);

			// Any stored value other than "1", including a missing one, loads as 0, meaning no
			// marker.
			if (string.Compare(value, "1", false) == 0)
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
			List<IProperty> properties = new List<IProperty>();
			if(_userControl != null)
			{
				int showOnSelectedAppointment = _userControl.ShowIfHasAppointment;
				properties.Add(new PropertyClass(ShowAppointmentsProperty, showOnSelectedAppointment.ToString()));
			}
			// Dropping the control makes the next StartEdit build a fresh one. If StopEdit runs
			// with no control, it returns an empty list, so the property is not written.
			_userControl = null;
			return properties;
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.FixedSetupViewText = Resources.SelectedDateButtonTypeSetypViewText;
                button.LockNormalText = true;
            }
        }
    }
}
