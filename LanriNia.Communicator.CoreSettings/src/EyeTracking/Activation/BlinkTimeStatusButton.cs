using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
	/// <summary>
	/// status button for the blink time, can be set to minimum and maximum time
	/// </summary>
	public class BlinkTimeStatusButton : TextStatusButtonType
	{
		#region Constants and Fields

		/// <summary>
		/// property name, only for internal purposes
		/// </summary>
		private const string _typePropertyName = "Type";

		/// <summary>
		/// edit dialog usercontrol, only defined when editing
		/// </summary>
		private BlinkTimeStatusButtonUserControl _userControl;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="BlinkTimeStatusButton"/> class.
		/// </summary>
		public BlinkTimeStatusButton()
			: base(
				ButtonTypeID,
				Properties.Resources.EyeTrackingBlinkTimeStatusButtonName,
				Properties.Resources.EyeTrackingBlinkTimeStatusButtonDescription,
				Properties.Resources.MainGroup,
				Properties.Resources.SubEyeTracking)
		{
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the button type id.
		/// </summary>
		/// <value>the button type id</value>
		public static string ButtonTypeID
		{
			// Every instance reports this same id string, so it is the one key shared by all blink
			// time status buttons.
			get { return "{D8EA3C35-326B-43a7-8139-D274AAE37C71}"; }
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Gets the button state view text.
		/// </summary>
		/// <param name="properties">properties of the button to be drawn.</param>
		/// <returns>the button text</returns>
		public override string GetButtonRunViewText(List<IProperty> properties)
		{
			// Any stored type other than the maximum gives the minimum, so the text shows the
			// minimum blink time unless Max was chosen explicitly.
			var type = this.ParseBlinkTime(properties);
			// Read from the eye-tracker wrapper on every call, so the text follows changes made
			// elsewhere without editing the button.
			short returnValue = this.Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.MinBlinkTime;
			if (type == BlinkTimeType.MaxBlinkTime)
			{
				returnValue = this.Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.MaxBlinkTime;
			}
			return string.Format("{0} {1}", returnValue, Properties.Resources.MillisecondsShortcut);
		}

		/// <summary>
		/// Starts editing of the button color. sets the dialog text box (_settingsDialog).
		/// </summary>
		/// <param name="properties">properties of the selected object</param>
		/// <returns>the dialog where to change the button text</returns>
		public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
		{
			// The control is created once and reused if StartEdit is called again before StopEdit
			// clears it.
			if (this._userControl == null)
			{
				this._userControl = new BlinkTimeStatusButtonUserControl();
			}

			// The selection is set from the stored properties each time, so a reused control never
			// keeps the choice of an earlier button.
			this._userControl.CurrentType = this.ParseBlinkTime(properties);

			return this._userControl;
		}

		/// <summary>
		/// Stops the button text edit, and cancel edit if esc was pressed
		/// </summary>
		/// <returns>properties of the button to be stored</returns>
		public override List<IProperty> StopEdit()
		{
			var properties = new List<IProperty>();

			// Without a prior StartEdit an empty list is returned, and ParseBlinkTime later falls
			// back to MinBlinkTime.
			if (this._userControl != null)
			{
				// Stored as the enum's integer text, "0" or "1", which ParseBlinkTime reads back.
				properties.Add(new PropertyClass(_typePropertyName, ((int)this._userControl.CurrentType).ToString()));
			}

			// Cleared so the next StartEdit builds a new control.
			this._userControl = null;

			return properties;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Parse the active state from properties
		/// </summary>
		/// <param name="properties">properties of the button to be drawn.</param>
		/// <returns>the corresponding BlinkTimeType</returns>
		private BlinkTimeType ParseBlinkTime(List<IProperty> properties)
		{
			// A missing property defaults to "0", which is MinBlinkTime.
			string typeValue = this.GetPropertyValue(properties, _typePropertyName, ((int)BlinkTimeType.MinBlinkTime).ToString());

			// Every value other than "1" or "MaxBlinkTime", including unknown text, maps to the
			// minimum.
			var type = BlinkTimeType.MinBlinkTime;

			// support enum or string values
			if (typeValue == ((int)BlinkTimeType.MaxBlinkTime).ToString() || typeValue == "MaxBlinkTime")
			{
				type = BlinkTimeType.MaxBlinkTime;
			}

			return type;
		}

		#endregion

		/// <summary>
		/// Defines the blink time type
		/// </summary>
		public enum BlinkTimeType
		{
			/// <summary>
			/// Shortest blink, only blinks with tis time or longer trigger a button
			/// </summary>
			MinBlinkTime,

			/// <summary>
			/// Longest blink, only blinks with this time or shorter trigger a button
			/// </summary>
			MaxBlinkTime
		};
	}
}
