using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.CoreSettings.EyeTracking
{
	/// <summary>
	/// command to set an numeric value, settable by the defined MinValue and Step
	/// see definition for the relative and absolute value range.
	/// </summary>
	public abstract class SetNumericValueCommand : TecSDKCommand
	{

		#region Constants and Fields

		/// <summary>
		/// property names, only internal use
		/// </summary>
		public const string ChangeTypePropertyName = "Type";

		/// <summary>
		/// property names, only internal use
		/// </summary>
		public const string ValuePropertyName = "Value";

		/// <summary>
		/// Optional bounds for relative changes; when absent, GetMinValue and GetMaxValue return
		/// int.MinValue and int.MaxValue to mean no limit.
		/// </summary>
		public const string MinValuePropertyName = "MinValue";
		public const string MaxValuePropertyName = "MaxValue";

		/// <summary>
		/// abosolute min value, only internal use
		/// </summary>
		private readonly int _absoluteMinValue;

		/// <summary>
		/// abosolute max value, only internal use
		/// </summary>
		private readonly int _absoluteMaxValue;

		/// <summary>
		/// abosolute value step, only internal use
		/// </summary>
		private readonly int _absoluteStep;

		/// <summary>
		/// min value for relative setting, only internal use
		/// </summary>
		private readonly int _relativeMinValue;

		/// <summary>
		/// max value for relative setting, only internal use
		/// </summary>
		private readonly int _relativeMaxValue;

		/// <summary>
		/// relative value step, only internal use
		/// </summary>
		private readonly int _relativeStep;

		/// <summary>
		/// indicatortext for status button
		/// </summary>
		private readonly string _unit;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SetNumericValueCommand"/> class. 
		/// </summary>
		/// <param name="id">command id</param>
		/// <param name="name">command name</param>
		/// <param name="description">command description</param>
		/// <param name="groupName">group name it belongs to</param>
		/// <param name="subGroupName">sub group name</param>
		/// <param name="unit">string indicatorvalue for status button</param>
		/// <param name="absoluteMinValue">absolute minimum value</param>
		/// <param name="absoluteMaxValue">absolute maximum value</param>
		/// <param name="absoluteStep">absolute value step</param>
		/// <param name="relativeMinValue">minimum value for relative setting</param>
		/// <param name="relativeMaxValue">maximum value for relative setting</param>
		/// <param name="relativeStep">relative value step</param>
		protected SetNumericValueCommand(
			string id,
			string name,
			string description,
			string groupName,
			string subGroupName,
			string unit,
			int absoluteMinValue,
			int absoluteMaxValue,
			int absoluteStep,
			int relativeMinValue,
			int relativeMaxValue,
			int relativeStep)
			: base(id, name, description, groupName, subGroupName)
		{
			this.HasDialog = true;
			this._unit = unit;
			this._absoluteMinValue = absoluteMinValue;
			this._absoluteMaxValue = absoluteMaxValue;
			this._absoluteStep = absoluteStep;
			this._relativeMinValue = relativeMinValue;
			this._relativeMaxValue = relativeMaxValue;
			this._relativeStep = relativeStep;
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Shows the setup dialog.
		/// </summary>
		/// <param name="properties">properties used (set to default values if empty (used on button creation)</param>
		/// <returns>true if OKbutton was pressed, false if cancel was pressed</returns>
		public override bool ShowDialog(List<IProperty> properties)
		{
			// The using block disposes the dialog on both the OK and the cancel path.
			using (var dialog = new SetNumericValueDialog(
				this._unit,
				this._absoluteMinValue,
				this._absoluteMaxValue,
				this._absoluteStep,
				this._relativeMinValue,
				this._relativeMaxValue,
				this._relativeStep))
			{
				dialog.DialogText = this.Name;
				var changeType = this.GetChangeType(properties);

				dialog.ChangeType = changeType;
				dialog.SetChangeValue(changeType, this.GetChangeValue(properties));

				// An unset bound reaches the dialog as int.MinValue or int.MaxValue, the same
				// no-limit markers used below.
				dialog.LowestAllowedOnDecrease = this.GetMinValue(properties);
				dialog.HighestAllowedOnIncrease = this.GetMaxValue(properties);

				dialog.DialogText = this.Name;

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					// The properties are replaced wholesale only on OK; on cancel the list is left
					// untouched.
					properties.Clear();
					properties.Add(new PropertyClass(ChangeTypePropertyName, ((int)dialog.ChangeType).ToString()));
					properties.Add(new PropertyClass(ValuePropertyName, dialog.ChangeValue.ToString()));

					// A no-limit marker is not stored, so an unset bound stays unset on the next
					// read instead of becoming a real number.
					if (dialog.LowestAllowedOnDecrease != int.MinValue)
					{
						properties.Add(new PropertyClass(MinValuePropertyName, dialog.LowestAllowedOnDecrease.ToString()));
					}

					if (dialog.HighestAllowedOnIncrease != int.MaxValue)
					{
						properties.Add(new PropertyClass(MaxValuePropertyName, dialog.HighestAllowedOnIncrease.ToString()));
					}

					return true;
				}
			}

			return false;
		}

		#endregion

		#region Methods

		/// <summary>
		/// calculates the new time value depending on the setting
		/// </summary>
		/// <param name="properties">options</param>
		/// <param name="currentTime">current time</param>
		/// <returns>new time value</returns>
		protected int GetNewValue(List<IProperty> properties, int currentTime)
		{
			// Starts from the current value, so a change type outside the enum leaves the value
			// unchanged.
			var newDuration = currentTime;
			var changeType = this.GetChangeType(properties);
			switch (changeType)
			{
				case ChangeType.Absolute:
					// Absolute ignores the MinValue and MaxValue properties; the calling command
					// applies its own range afterwards.
					newDuration = this.GetChangeValue(properties);
					break;
				case ChangeType.Decrease:
					// Example: current 500, value 200, MinValue 400 gives 300, raised to 400. With
					// no MinValue the floor is int.MinValue, so the result can go below zero here.
					newDuration = currentTime - this.GetChangeValue(properties);
					var minValue = this.GetMinValue(properties);
					if (newDuration < minValue)
					{
						newDuration = minValue;
					}

					break;
				case ChangeType.Increase:
					// Example: current 900, value 200, MaxValue 1000 gives 1100, lowered to 1000.
					newDuration = currentTime + this.GetChangeValue(properties);
					var maxValue = this.GetMaxValue(properties);
					if (newDuration > maxValue)
					{
						newDuration = maxValue;
					}
					
					break;
			}

			return newDuration;
		}

		/// <summary>
		/// returns the change type
		/// </summary>
		/// <param name="properties">options</param>
		/// <returns>change type</returns>
		private ChangeType GetChangeType(List<IProperty> properties)
		{
			// A missing type defaults to Absolute. The stored integer is cast without a range
			// check; a value outside the enum goes through GetNewValue unchanged and GetDetails
			// returns "error".
			return
				(ChangeType)
				this.GetPropertyValue(properties, ChangeTypePropertyName, (int)ChangeType.Absolute);
		}

		/// <summary>
		/// returns the change value
		/// </summary>
		/// <param name="properties">options</param>
		/// <returns>change value</returns>
		private int GetChangeValue(List<IProperty> properties)
		{
			// A missing value defaults to the absolute minimum, 0 for both switch commands;
			// Int32.Parse throws on text that is not an integer.
			return
				Int32.Parse(
					this.GetPropertyValue(properties, ValuePropertyName, this._absoluteMinValue.ToString()));
		}

		private int GetMinValue(List<IProperty> properties)
		{
			// "undef" marks an absent property; text that is not an integer is treated the same
			// way.
			var minAllowed = this.GetPropertyValue(properties, MinValuePropertyName, "undef");
			int lowestAllowed;
			if (minAllowed != "undef" && int.TryParse(minAllowed, out lowestAllowed))
			{
				// A stored floor below the absolute minimum is raised to it, e.g. -50 becomes 0
				// for a range starting at 0.
				if (lowestAllowed < this._absoluteMinValue)
				{
					lowestAllowed = this._absoluteMinValue;
				}
				return lowestAllowed;
			}

			// int.MinValue means no lower bound, so the comparison in GetNewValue never raises the
			// result.
			return int.MinValue;
		}

		private int GetMaxValue(List<IProperty> properties)
		{
			var maxAllowed = this.GetPropertyValue(properties, MaxValuePropertyName, "undef");
			int highestAllowed;
			if (maxAllowed != "undef" && int.TryParse(maxAllowed, out highestAllowed))
			{
				// A stored ceiling above the absolute maximum is lowered to it, e.g. 20000 becomes
				// 10000 for a range ending at 10000.
				if (highestAllowed > this._absoluteMaxValue)
				{
					highestAllowed = this._absoluteMaxValue;
				}
				return highestAllowed;
			}

			// int.MaxValue means no upper bound.
			return int.MaxValue;
		}

		/// <summary>
		/// Gets the detail text.
		/// </summary>
		/// <param name="properties">properties used</param>
		/// <returns>detail text</returns>
		public override string GetDetails(List<IProperty> properties)
		{
			var changeType = this.GetChangeType(properties);
			switch (changeType)
			{
				case ChangeType.Absolute:
					// Example: Absolute with value 300 gives "300" followed by the unit text.
					return string.Format("{0} {1}", this.GetChangeValue(properties), this._unit);
				case ChangeType.Increase:
					return string.Format(
						"{0} {1} {2}", Properties.Resources.Increase, this.GetChangeValue(properties), this._unit);
				case ChangeType.Decrease:
					return string.Format(
						"{0} {1} {2}", Properties.Resources.Decrease, this.GetChangeValue(properties), this._unit);
				default:
					return "error";
			}
		}

		#endregion
	}
}
