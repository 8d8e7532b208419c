/*
 * Lets the eye tracker's maximum blink time, in milliseconds, be changed through the
 * SetNumericValueCommand base, which is given separate absolute and relative bounds and steps. On
 * execution the new value comes from GetNewValue, is clamped to 100–2000 and is written to the
 * eye-tracking wrapper. The stored minimum blink time is then lowered if it now exceeds the
 * maximum, and the document refreshes its blink-time buttons last, so they show the final pair.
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
    public class BlinkMaxTimeCommand : SetNumericValueCommand
    {
        public const string CommandID = "{AF497B9F-AE83-49fe-BF37-DB214673ACDA}";

        /// <summary>
        /// The absolute limits are passed to the base and are also the clamp range in
        /// ExecuteMpaci2Command, so changing them changes both.
        /// </summary>
        private const short _absoluteMinValue = 100;
        private const short _absoluteMaxValue = 2000;
        private const short _absoluteStep = 10;

        private const short _relativeMinValue = 10;
        private const short _relativeMaxValue = 1000;
        private const short _relativeStep = 10;

        public BlinkMaxTimeCommand()
            : base(CommandID, 
            Resources.EyeTrackingMaxBlinkTimeCommandName, 
            Resources.EyeTrackingMaxBlinkTimeCommandDescription, 
            Resources.MainGroup,
            Resources.SubEyeTracking,
            Resources.MillisecondsShortcut,
            _absoluteMinValue, _absoluteMaxValue, _absoluteStep, _relativeMinValue, _relativeMaxValue, _relativeStep)
        {
        }

        public override void ExecuteMpaci2Command(List<IProperty> properties)
        {
            short existingValue = Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.MaxBlinkTime;

            // Example: if GetNewValue returns 2050 the clamp below stores 2000, and if it returns
            // 60 it stores 100.
            short newValue = (short)GetNewValue(properties, existingValue);
            if (newValue < _absoluteMinValue)
            {
                newValue = _absoluteMinValue;
            }
            else if (newValue > _absoluteMaxValue)
            {
                newValue = _absoluteMaxValue;
            }
            Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.MaxBlinkTime = newValue;

            // when max is set, make sure min is not bigger
            newValue = Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.MaxBlinkTime;
            // Compares the value read back from the wrapper, not the local. Example: setting the
            // max to 300 while the min is 500 lowers the min to 300.
            if (newValue < Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.MinBlinkTime)
            {
                Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.MinBlinkTime = newValue;
            }

            // Called after both limits are final, so the buttons reflect any adjusted minimum.
            Document.UpdateEyeTrackingBlinkTimeButtonTypes();
        }
    }
}
