/*
 * Mirrors the maximum blink time command for the minimum blink time. The value from GetNewValue is
 * clamped to 100–2000 ms and stored in the eye-tracking wrapper. The stored maximum is then raised
 * if it is now below the new minimum, so the minimum never exceeds the maximum. The blink-time
 * buttons are refreshed only after both values are settled.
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
    public class BlinkMinTimeCommand : SetNumericValueCommand
    {
        public const string CommandID = "{302092A1-CB78-4eca-8768-6FA6F582E1B3}";

        /// <summary>
        /// These absolute limits match the ones in BlinkMaxTimeCommand, so either command can
        /// always move its own limit anywhere in the shared range.
        /// </summary>
        private const short _absoluteMinValue = 100;
        private const short _absoluteMaxValue = 2000;
        private const short _absoluteStep = 10;

        private const short _relativeMinValue = 10;
        private const short _relativeMaxValue = 1000;
        private const short _relativeStep = 10;

        public BlinkMinTimeCommand()
            : base(CommandID,
            Resources.EyeTrackingMinBlinkTimeCommandName,
            Resources.EyeTrackingMinBlinkTimeCommandDescription,
            Resources.MainGroup,
            Resources.SubEyeTracking,
            Resources.MillisecondsShortcut,
            _absoluteMinValue, _absoluteMaxValue, _absoluteStep, _relativeMinValue, _relativeMaxValue, _relativeStep)
        {
        }

        public override void ExecuteMpaci2Command(List<IProperty> properties)
        {
            short existingValue = Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.MinBlinkTime;

            // Example: a result of 2300 is stored as 2000, and a result of 40 is stored as 100.
            short newValue = (short)GetNewValue(properties, existingValue);
            if (newValue < _absoluteMinValue)
            {
                newValue = _absoluteMinValue;
            }
            else if (newValue > _absoluteMaxValue)
            {
                newValue = _absoluteMaxValue;
            }
            Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.MinBlinkTime = newValue;

            // when min is set, make sure max is not smaller
            newValue = Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.MinBlinkTime;
            // Example: a new minimum of 700 with a stored maximum of 600 raises the maximum to
            // 700.
            if (newValue > Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.MaxBlinkTime)
            {
                Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.MaxBlinkTime = newValue;
            }

            Document.UpdateEyeTrackingBlinkTimeButtonTypes();
        }
    }
}
