using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
	/// <summary>
	/// command to set the time value between two switch activations in case a shortcut is pressed upon the switch movement without stopping it 
	/// </summary>
	public class SwitchActivationIntervalTimeCommand : SetNumericValueCommand
	{
		/// <summary>
		/// id of the command
		/// </summary>
		public const string CommandID = "{0A88C7F2-1D50-44e5-A8AC-A67A533249FD}";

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
		/// Initializes a new instance of the <see cref="SwitchActivationIntervalTimeCommand"/> class. 
		/// </summary>
		public SwitchActivationIntervalTimeCommand()
			: base(
				CommandID,
				Properties.Resources.EyeTrackingSwitchActivationIntervalTimeCommandName,
				Properties.Resources.EyeTrackingSwitchActivationIntervalTimeCommandDescription,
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
			//get the time value of a second switch activation 
			short actDuration =
				this.Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.SwitchRepeateDuration;
			// GetNewValue applies only the optional MinValue and MaxValue; e.g. decreasing 100 by
			// 200 with no MinValue gives -100, which is raised to 0 below.
			short newActivationDuration = (short)this.GetNewValue(properties, actDuration);

			// Keeps the repeat duration within 0 to 10000 whatever the stored properties say.
			if (newActivationDuration < _absoluteMinValue)
			{
				newActivationDuration = _absoluteMinValue;
			}
			else if (newActivationDuration > _absoluteMaxValue)
			{
				newActivationDuration = _absoluteMaxValue;
			}

			// Written before the refresh below, so status buttons reading the wrapper show the new
			// value.
			this.Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.SwitchRepeateDuration =
				newActivationDuration;

			// Refreshes the switch activation status buttons, whose text is read from the wrapper
			// on each draw.
			this.Document.UpdateEyeTrackingSwitchActivationButtonTypes();
		}

		#endregion
	}
}
