/*
 * Sets the radius of the eye tracker's focus dot in pixels. It gets the new value from the
 * numeric-value base class, starting from the wrapper's current radius. A value is applied, and
 * the size button types refreshed, only when it lies between 5 and 50 inclusive. Out-of-range
 * values are dropped without any message.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.CoreSettings.Properties;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    public class FeedbackSizeCommand : SetNumericValueCommand
    {
        public const string CommandID = "{097C9E19-74AA-4893-A278-E62A1D8300B8}";
        
        /// <summary>
        /// The radius limits below are repeated as literals in the constructor's base call, so
        /// changing one means changing both.
        /// </summary>
        internal  const short RadiusMinValue = 5;
        internal  const short RadiusMaxValue = 50;
        internal  const short RadiusStep = 1;
        private const short RadiusChangeMinValue = 1;
        private const short RadiusChangeMaxValue = 20;
        
        public FeedbackSizeCommand()
            : base(
                CommandID,
                Resources.EyeTrackingFeedbackSizeCommandName,
                Resources.EyeTrackingFeedbackSizeCommandDescription,
                Resources.MainGroup,
                Resources.SubEyeTracking,
                Resources.PixelShortcut,
                5,
                50,
                1,
                1,
                20,
                1)
        {
        }

        public override void ExecuteMpaci2Command(System.Collections.Generic.List<IProperty> properties)
        {
            short current = Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.FocusDotRadius;
            short value = (short)GetNewValue(properties, current);
            // Out-of-range results are ignored: for example, 60 leaves the current radius and the
            // buttons unchanged.
            if (value >= RadiusMinValue && value <= RadiusMaxValue)
            {
                Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.FocusDotRadius = value;
                Document.UpdateEyeTrackingFeedbackSizeButtonTypes();
            }
        }
    }
}
