using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.CalendarPlugin.UserControls;

namespace LanriNia.Communicator.CalendarPlugin
{
	/// <summary>
	/// Button that shows today's long date, with a trailing asterisk when the "showAppointments"
	/// property is "1" and today has appointments.
	/// </summary>
	internal class TodaysDateButton
		: PluginButtonTypeClass<CalendarDocument>
	{
		#region statics

		private const string ShowAppointmentsProperty = "showAppointments";
		private static string ButtonTypeID
		{
			get
			{
				return "{FDB6C741-D31D-4a02-8CB1-6971CFA0AAFD}";
			}
		}

		#endregion statics

		private ShowIfButtonHasAppointment _userControl;

		#region Construction

		public TodaysDateButton()
			: base(ButtonTypeID, 
				   Resources.ToDaysDateButtonName, 
				   Resources.ToDaysDateButtonInfo, 
				   Resources.PluginName, 
				   Resources.General)
		{
			_userControl = null;
		}

		#endregion Construction

		#region interface IButtonType

		//This method gets called each time the button must be updated.
		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

			string showAppointmentsProperty = GetPropertyValue(properties, ShowAppointmentsProperty);
			// Uses the current clock date at each update, so the text changes only when the button
			// is refreshed.
			string output = DateTime.Now.ToLongDateString();
			// Ordinal, case-sensitive compare against "1"; a missing or null property value never
			// matches, so no mark is shown.
			if ((string.Compare(showAppointmentsProperty, "1", false) == 0)
				&& (Document.AppointmentHandler.DayHasAppointments(DateTime.Today)))
			{
				// The asterisk is only added when the flag is set, so the appointment lookup is
				// skipped otherwise.
				output += "*";
			}
			button.TextObject.Text = output;
		}


	    /// <summary>
		/// Lets you edit some properties entered by the user. 
		/// When the user is finished editing these properties, the
		/// OkToReplaceProperties method will be called.
		/// 
		/// Is networked as well, to ensure that the editing is done
		/// on the same plugin as the documents
		/// </summary>
		/// <returns>
		/// The control that should edit these properties.
		/// If null is returned, there will be no property editing
		/// for this type of button.
		/// </returns>
		public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
		{
			// The control is reused between StartEdit calls until StopEdit clears it.
			if (_userControl == null)
			{
				_userControl = new ShowIfButtonHasAppointment();
			}

			string showAppointAsString
				= GetPropertyValue(properties, ShowAppointmentsProperty);
			// Anything other than exactly "1" loads as 0 in the editor.
			if (string.Compare(showAppointAsString, "1", false) == 0)
			{
				_userControl.ShowIfHasAppointment = 1;
			}
			else
			{
				_userControl.ShowIfHasAppointment = 0;
			}

			return _userControl;

		}

		/// <summary>
		/// After all chosen properties have been set from the
		/// user control using the OkToReplaceProperties method, this 
		/// method will be called.
		///
		/// Note that this method can also be called without an
		/// active user control, typically when the method is 
		/// called from a new networked client.
		/// Is networked as well, to ensure that the editing is done
		/// on the same plugin as the documents
		/// </summary>
		public override List<IProperty> StopEdit()
		{
			List<IProperty> properties = new List<IProperty>();

			// Without an active control no property is returned, so an empty list comes back when
			// called from a networked client.
			if (_userControl != null)
			{
				int showAppointWhenNoValue = _userControl.ShowIfHasAppointment;
				// Stored as "0" or "1", the same text UpdateButton compares against.
				properties.Add(new PropertyClass(ShowAppointmentsProperty,
														showAppointWhenNoValue.ToString()));
			}

			//Don't forget to nullify usercontrol
			_userControl = null;

			return properties;
		}


		#endregion interface IButtonType

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

			// Setup view shows fixed text and locks the normal text so the date is not written
			// into the layout.
			if (button != null)
			{
				button.FixedSetupViewText = Resources.TodaysDate;
				button.LockNormalText = true;
			}
		}
			
	}//TodaysDateButton
}//LanriNia.Communicator.CalendarPlugin
