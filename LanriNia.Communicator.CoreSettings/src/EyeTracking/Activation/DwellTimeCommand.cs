/*
 * Sets the eye tracker's dwell time in milliseconds. The value is computed by the
 * SetNumericValueCommand base from the incoming properties and the current dwell time, then
 * clamped to 0–10000. It is written to the eye-tracking wrapper, after which the dwell-time
 * buttons are refreshed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.CoreSettings.EyeTracking;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;

using VSCommunicatorLib;
using LanriNia.Communicator.Metrics;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
    public class DwellTimeCommand : SetNumericValueCommand
    {
        public const string CommandID = "{C72889B9-93A6-4e06-B344-E5C28870A7F0}";

        /// <summary>
        /// Unlike the blink limits, zero is accepted, and 10000 still fits in a short.
        /// </summary>
        private const short _absoluteMinValue = 0;
        private const short _absoluteMaxValue = 10000;
        private const short _absoluteStep = 10;

        private const short _relativeMinValue = 10;
        private const short _relativeMaxValue = 1000;
        private const short _relativeStep = 10;

        public DwellTimeCommand()
            : base(CommandID, 
            Resources.EyeTrackingDwellTimeCommandName, 
            Resources.EyeTrackingDwellTimeCommandDescription, 
            Resources.MainGroup,
            Resources.SubEyeTracking,
            Resources.MillisecondsShortcut,
            _absoluteMinValue, _absoluteMaxValue, _absoluteStep, _relativeMinValue, _relativeMaxValue, _relativeStep)
        {
        }

        public override void ExecuteMpaci2Command(List<IProperty> properties)
        {
            short existingValue = Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.DwellTime;

            // Example: if the current value is 9950 and GetNewValue returns 10050, the clamp
            // stores 10000; a negative result stores 0.
            short newValue = (short)GetNewValue(properties, existingValue);
            if (newValue < _absoluteMinValue)
            {
                newValue = _absoluteMinValue;
            }
            else if (newValue > _absoluteMaxValue)
            {
                newValue = _absoluteMaxValue;
            }
            Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.DwellTime = newValue;

            // Runs after the write, so buttons such as DwellTimeStatusButton read the new value.
            Document.UpdateEyeTrackingDwellTimeButtonTypes();
        }
    }   
}
