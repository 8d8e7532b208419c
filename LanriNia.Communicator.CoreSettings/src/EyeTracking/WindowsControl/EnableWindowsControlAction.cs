using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.WindowsControl
{
	/// <summary>
	/// Actions
	/// </summary>
	internal class EnableWindowsControlAction : PluginCommandClass<CoreSettingsDocument>
	{
		/// <summary>
		/// propertyname
		/// </summary>
		private const string _propertyName = "EnableProperty";

		#region Constructors and Destructors

		/// <summary>
		/// Gets the Command ID
		/// </summary>
		/// <value>The Command ID</value>
		public static string CommandID
		{
			get
			{
				return "{B7FD790E-6112-439a-9EDF-08DE08B3409C}";
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EnableWindowsControlAction"/> class.
		/// </summary>
		public EnableWindowsControlAction()
			: base(
				CommandID,
				Properties.Resources.EnableWindowsControlActionName,
				Properties.Resources.EnableWindowsControlActionDescription,
				Properties.Resources.MainGroup,
				Properties.Resources.SubEyeTracking)
		{
			this.HasDialog = true;
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Executes action
		/// </summary>
		/// <param name="properties">properties used</param>
		public override void Execute(List<IProperty> properties)
		{
			// A missing property means Enable, not the dialog's initial Toggle selection; a value
			// outside the enum matches no case and does nothing.
			var control = (EnableWindowsControlEnum)this.GetPropertyValue(properties, _propertyName, (int)EnableWindowsControlEnum.Enable);

			switch (control)
			{
				case EnableWindowsControlEnum.Toggle:
					// Toggle flips the wrapper's current state, so the outcome depends on that
					// state when the action runs.
					this.Document.DisplayDocument.Application.Tools.MyTobiiWrapper.ToggleWindowsControl();
					break;
				case EnableWindowsControlEnum.Enable:
					this.Document.DisplayDocument.Application.Tools.MyTobiiWrapper.EnableWindowsControl(true);
					break;
				case EnableWindowsControlEnum.Disable:
					this.Document.DisplayDocument.Application.Tools.MyTobiiWrapper.EnableWindowsControl(false);
					break;

			}
		}

		/// <summary>
		/// Shows the dialog.
		/// </summary>
		/// <param name="properties">properties used (set to default values if empty (used on button creation)</param>
		/// <returns>true if OKbutton was pressed</returns>
		public override bool ShowDialog(List<IProperty> properties)
		{
			var dialog = new EnableWindowsControlActionDialog();

			dialog.DialogText = this.Name;
			// A failure reading the stored selection is reported but does not block the dialog,
			// which then opens on Toggle.
			try
			{
				dialog.CurrentSelection = (EnableWindowsControlEnum)this.GetPropertyValue(
					properties,
					_propertyName,
					(int)EnableWindowsControlEnum.Enable);
			}
			catch (Exception ex)
			{
				ExceptionHandler.ShowException(ex);
			}

			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return false;
			}

			// All properties are replaced only on OK; on cancel they stay unchanged.
			properties.Clear();

			// Stored as integer text, which the integer overload of GetPropertyValue reads back.
			properties.Add(new PropertyClass(_propertyName, ((int)dialog.CurrentSelection).ToString()));

			return true;
		}

		/// <summary>
		/// Returns the detail text.
		/// </summary>
		/// <param name="properties">properties used</param>
		/// <returns>detail text</returns>
		public override string GetDetails(List<IProperty> properties)
		{
			// Uses the same Enable default as Execute, so the detail text matches what will run.
			var control = (EnableWindowsControlEnum)this.GetPropertyValue(
				properties,
				_propertyName,
				(int)EnableWindowsControlEnum.Enable);

			switch (control)
			{
				case EnableWindowsControlEnum.Toggle:
					return Properties.Resources.Toggle;
				case EnableWindowsControlEnum.Enable:
					return Properties.Resources.Enable;
				case EnableWindowsControlEnum.Disable:
					return Properties.Resources.Disable;
			}

			// Reached only for values outside the enum.
			return string.Empty;
		}

		#endregion
	}
}
