using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
	/// <summary>
	/// command to set the time a switch needs to be pressed to get activated
	/// </summary>
	public class SwitchActivationTimeCommnad : SetNumericValueCommand
	{
		/// <summary>
		/// id of the command
		/// </summary>
		public const string CommandID = "{32AF716C-4D8C-455d-834C-61FAFA4B1AFF}";

		#region Constants and Fields

		//absolute min,max and step value (like its defined by its maximum phisical range	
		/// <summary>
		/// minimum value
		/// </summary>
		private const short _absoluteMinValue = 0;

		/// <summary>
		/// maximum value
		/// </summary>
		private const short _absoluteMaxValue = 10000;

		/// <summary>
		/// step value
		/// </summary>
		private const short _absoluteStep = 100;

		//relative range setup	
		/// <summary>
		/// mintime value
		/// </summary>
		private const short _relativeMinValue = 10;

		/// <summary>
		/// maxtime value
		/// </summary>
		private const short _relativeMaxValue = 1000;

		/// <summary>
		/// step value
		/// </summary>
		private const short _relativeStep = 10;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SwitchActivationTimeCommnad"/> class. 
		/// </summary>
		public SwitchActivationTimeCommnad()
			: base(
				CommandID,
				Properties.Resources.EyeTrackingSwitchActivationTimeCommnadName,
				Properties.Resources.EyeTrackingSwitchActivationTimeCommnadDescription,
				Properties.Resources.MainGroup,
				Properties.Resources.SubEyeTracking,
				Properties.Resources.MillisecondsShortcut,
				_absoluteMinValue,
				_absoluteMaxValue,
				_absoluteStep,
				_relativeMinValue,
				_relativeMaxValue,
				_relativeStep)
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
			//get the time value of a switch activation 
			short actDuration =
				this.Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.SwitchPressDuration;
			// Example: Absolute with value 12000 comes back from GetNewValue unchanged and is
			// lowered to 10000 below.
			short newActivationDuration = (short)this.GetNewValue(properties, actDuration);

			// The range 0 to 10000 applies regardless of the stored MinValue and MaxValue.
			if (newActivationDuration < _absoluteMinValue)
			{
				newActivationDuration = _absoluteMinValue;
			}
			else if (newActivationDuration > _absoluteMaxValue)
			{
				newActivationDuration = _absoluteMaxValue;
			}

			// Written before the refresh, so the status buttons show the new press time.
			this.Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.SwitchPressDuration =
				newActivationDuration;

			// Redraws the switch activation status buttons, which read the wrapper for their text.
			this.Document.UpdateEyeTrackingSwitchActivationButtonTypes();
		}

		#endregion
	}
}
