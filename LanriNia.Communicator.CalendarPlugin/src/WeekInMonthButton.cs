using System;
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.CalendarPlugin.UserControls;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.CalendarPlugin
{
	/// <summary>
	/// List button; each instance shows the week number at its list index in the shown month.
	/// </summary>
	internal class WeekInMonthButton
		: MultiStateButtonType<CalendarDocument>
	{
		#region Statics

		public static string ButtonTypeID
		{
			get
			{
				return "{7E339463-78C4-40f3-B509-7269411EABE2}";
			}
		}

		private const string _hideIfHasNoValue = "hideIfNoValue";

		#endregion Statics

		#region DataMembers

		private HideIfHaveNoValeUserControl _userControl;

		#endregion dataMembers

		#region Construction

		public WeekInMonthButton()
			: base(WeekInMonthButton.ButtonTypeID, 
				   Resources.WeekInMonthButtonName, 
				   Resources.WeekInMonthButtonInfo, 
				   Resources.PluginName, 
				   Resources.Week)
		{
			// IsList makes each placed button use its ListIndex to choose which week it shows.
			this.IsList = true;
			_userControl = null;
		}

		#endregion Construction

		#region Overrides

		protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				// Visibility is reset first so a button hidden for an earlier month shows again
				// once it has a week.
				button.Visible = true;
				int week = Document.GetWeek(button.ButtonType.ListIndex);
				// -1 means the month has no week at this index; the text is cleared, and the
				// button is hidden when "hideIfNoValue" is "1".
				if (week != -1)
				{
					button.TextObject.Text = week.ToString();
				}
				else
				{
					button.TextObject.Text = string.Empty;
					string hidePropValue = GetPropertyValue(properties, _hideIfHasNoValue);
					if (string.Compare(hidePropValue, "1", false) == 0)
					{
						button.Visible = false;
					}
				}
			}
		}


		protected override void OnBeforeUpdateButton(DisplayButton button)
		{

		}

		protected override ButtonAttributes GetAttributes(int index)
		{
			ButtonAttributes attrib = new ButtonAttributes();
			int week = Document.GetWeek(index);
			// Slots without a week cannot be selected.
			if (week == -1)
			{
				attrib.Selectable = Tristate.False;
			}
			return attrib;
		}

		#region User-interface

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
			if (_userControl == null)
			{
				_userControl = new HideIfHaveNoValeUserControl();
			}

			string showPropValue
				= GetPropertyValue(properties, _hideIfHasNoValue);
			// Only the exact string "1" enables hiding; any other value, or none, loads as 0.
			if (string.Compare(showPropValue, "1", false) == 0)
			{
				_userControl.HideIfNoValue = 1;
			}
			else
			{
				_userControl.HideIfNoValue = 0;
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

			// Returns an empty list when no editor is active, as when a networked client calls
			// this.
			if (_userControl != null)
			{
				int hideIfNoValue = _userControl.HideIfNoValue;
				properties.Add(new PropertyClass(_hideIfHasNoValue,
														hideIfNoValue.ToString()));
			}

			//Don't forget to nullify usercontrol
			_userControl = null;

			return properties;
		}

		/// <summary>
		/// Used to update the button as it is shown in the setup dialog.
		/// </summary>
		/// <param name="buttonID">ID of the button to update.</param>
		/// <param name="properties">List of properties for the button.</param>
		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			// Guarded because the setup view can be drawn before a document is attached.
			if ((this.Document != null) && (this.Document.DisplayDocument != null))
			{
				DisplayButton button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
				if (button != null)
				{
					string text = Resources.WeekInMonthButtonSetupViewText;
					// Shown as a 1-based position: list index 0 becomes "1" in place of %1%.
					text = text.Replace("%1%", (button.ButtonType.ListIndex + 1).ToString());
					button.FixedSetupViewText = text;
					button.LockNormalText = true;
				}
			}
		}

		#endregion

		#endregion Overrides
	}//class WeekInMonthButton
}//namespace LanriNia.Communicator.CalendarPlugin
