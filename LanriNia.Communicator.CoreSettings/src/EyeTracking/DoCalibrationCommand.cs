using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking
{
	/// <summary>
	/// command to start the eye tracker calibration
	/// </summary>
	public class DoCalibrationCommand : TecSDKCommand
	{
		#region Constants and Fields

		/// <summary>
		/// Command ID
		/// </summary>
		public const String CommandID = "{BFF0D4AD-8F79-423d-8877-6B27639CD24A}";

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DoCalibrationCommand"/> class.
		/// </summary>
		public DoCalibrationCommand()
			: base(
				CommandID,
				Properties.Resources.EyeTrackingDoCalibrationCommandName,
				Properties.Resources.EyeTrackingDoCalibrationCommandDescription,
				Properties.Resources.MainGroup,
				Properties.Resources.SubEyeTracking)
		{
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Executes the MPACI 2 command.
		/// </summary>
		/// <param name="properties">properties used</param>
		public override void ExecuteMpaci2Command(List<IProperty> properties)
		{
			// The properties are not read; calibration starts the same way for every button using
			// this command.
			this.Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.DoCalibration();
		}

		#endregion
	}
}
