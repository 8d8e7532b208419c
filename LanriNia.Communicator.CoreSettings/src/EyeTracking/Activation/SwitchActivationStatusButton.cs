using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
	/// <summary>
	/// status button for the time set for the iTiger switch activation
	/// </summary>
	public class SwitchActivationStatusButton : TextStatusButtonType
	{
		#region Constants and Fields

		/// <summary>
		/// property name, only for internal purposes
		/// </summary>
		private const string _typePropertyName = "Type";

		/// <summary>
		/// edit dialog usercontrol, only defined when editing
		/// </summary>
		private SwitchActivationStatusButtonUserControl _userControl;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SwitchActivationStatusButton"/> class.
		/// </summary>
		public SwitchActivationStatusButton()
			: base(
				ButtonTypeID,
				Properties.Resources.EyeTrackingSwitchActivationStatusButtonName,
				Properties.Resources.EyeTrackingSwitchActivationStatusButtonDescription,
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
			get { return "{46B08C07-1394-4bfa-9917-CBDE5B87EB28}"; }
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Gets the button state view text.
		/// </summary>
		/// <param name="properties">properties of the button to be drawn.</param>
		/// <returns>detail text</returns>
		public override string GetButtonRunViewText(List<IProperty> properties)
		{
			// The press duration is the default; it is replaced only when the stored type is the
			// interval time.
			short actTime = this.Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.SwitchPressDuration;

			//get the type from properties
			var type = this.ParseSwitchTime(properties);
			if (type == SwitchTimeType.ActivationIntervalTime)
			{
				actTime = this.Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.SwitchRepeateDuration;
			}

			return string.Format("{0} {1}", actTime, Properties.Resources.MillisecondsShortcut);
		}

		/// <summary>
		/// Starts editing of the button color. sets the dialog text box (_settingsDialog).
		/// </summary>
		/// <param name="properties">properties of the selected object</param>
		/// <returns>the dialog where to change the button text</returns>
		public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
		{
			// Created once and reused until StopEdit clears it.
			if (this._userControl == null)
			{
				this._userControl = new SwitchActivationStatusButtonUserControl();
			}

			// Reset from the stored properties on every start, so a reused control shows this
			// button's own type.
			this._userControl.CurrentType = this.ParseSwitchTime(properties);

			return this._userControl;
		}

		/// <summary>
		/// Stops the button text edit, and cancel edit if esc was pressed
		/// </summary>
		/// <returns>properties of the button to be stored</returns>
		public override List<IProperty> StopEdit()
		{
			var properties = new List<IProperty>();

			// Without a prior StartEdit no type is written, and ParseSwitchTime later falls back
			// to ActivationTime.
			if (this._userControl != null)
			{
				// Stored as integer text, "0" or "1", matching what ParseSwitchTime accepts.
				properties.Add(new PropertyClass(_typePropertyName, ((int)this._userControl.CurrentType).ToString()));
			}

			// Cleared so each edit session begins with a new control.
			this._userControl = null;

			return properties;
		}

		#endregion
		#region Methods

		/// <summary>
		/// Parse the type from properties
		/// </summary>
		/// <param name="properties">properties of the button to be drawn.</param>
		/// <returns>the corresponding SwitchTimeType</returns>
		private SwitchTimeType ParseSwitchTime(List<IProperty> properties)
		{
			// A missing property defaults to "0", which is ActivationTime.
			string typeValue = this.GetPropertyValue(properties, _typePropertyName, ((int)SwitchTimeType.ActivationTime).ToString());

			// Only "1" or "ActivationIntervalTime" select the interval; any other value, including
			// the text "ActivationTime", gives the press time.
			var type = SwitchTimeType.ActivationTime;

			// support value or string
			if (typeValue == ((int)SwitchTimeType.ActivationIntervalTime).ToString() || typeValue == "ActivationIntervalTime")
			{
				type = SwitchTimeType.ActivationIntervalTime;
			}

			return type;
		}

		#endregion

		/// <summary>
		/// Defines the switch time type
		/// </summary>
		public enum SwitchTimeType
		{
			/// <summary>
			/// normal switch time
			/// </summary>
			ActivationTime,

			/// <summary>
			/// time value between subsequent switch activation when a shortcut is called
			/// while pressing a switch
			/// </summary>
			ActivationIntervalTime
		};
	}
}
