/*
 * Gives a status button whose run-view text is the current dwell time followed by the milliseconds
 * unit text.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.CoreSettings.Properties;


using VSCommunicatorLib;
using LanriNia.Communicator.Metrics;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
    public class DwellTimeStatusButton : TextStatusButtonType
    {
        public static string ButtonTypeID
        {
            get { return "{FF0B9540-37CF-4fa2-9381-C5A86347AA47}"; }
        }

        /// <summary>
        /// Creates a new text status button that shows the current dwell time.
        /// </summary>
        public DwellTimeStatusButton()
            : base(ButtonTypeID,
            Resources.EyeTrackingDwellTimeStatusButtonName,
            Resources.EyeTrackingDwellTimeStatusButtonDescription,
            Resources.MainGroup,
            Resources.SubEyeTracking)
        {
        }

        public override string GetButtonRunViewText(List<IProperty> properties)
        {
            // Example: a dwell time of 800 gives "800", a space, then the
            // Resources.MillisecondsShortcut text. The value is read on every call, so the text
            // follows DwellTimeCommand's changes.
            return string.Format("{0} {1}", Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.DwellTime, Resources.MillisecondsShortcut);
        }
    }
}
