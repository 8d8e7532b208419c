/*
 * Toggles a status window through the wrapper held by the application's tools. When the component
 * checked with TrackStatusComponent is visible, the window is hidden; otherwise it is shown.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking
{
    public class ToggleTrackStatusCommand : TecSDKCommand
    {
        public const string CommandID = "{7B5EADDB-FD7F-4f6c-A06F-4BF70CBBC379}";

        /// <summary>
        /// Component index passed to GetComponentVisible to test whether the window is currently
        /// shown.
        /// </summary>
        private const short TrackStatusComponent = 0;

        public ToggleTrackStatusCommand()
            : base(CommandID,
                   Resources.EyeTrackingShowTrackStatusCommandCommandName,
                   Resources.EyeTrackingShowTrackStatusCommandCommandDescription,
                   Resources.MainGroup,
                   Resources.SubEyeTracking)
        {
        }

        public override void ExecuteMpaci2Command(List<IProperty> properties)
        {
            IMyTobiiWrapper wrapper = Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper;
            // Visibility is read on each call rather than tracked here, so the toggle follows
            // changes made elsewhere.
            if (wrapper.GetComponentVisible(TrackStatusComponent))
            {
                wrapper.HideTrackStatusWindow();
            }
            else
            {
                wrapper.ShowTrackStatusWindow();
            }
        }
    }
}
