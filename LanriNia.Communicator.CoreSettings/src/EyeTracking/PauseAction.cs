/*
 * Toggles the eye tracker's pause state and then refreshes the pause button types.
 * ExecuteMpaci2Command reads the wrapper's Pause flag, inverts it and writes it back, so each run
 * switches between paused and active. The constructor links the command to the pause-on button
 * type.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.CoreSettings.EyeTracking
{
    public class PauseAction : TecSDKCommand
    {
        /// <summary>
        /// Exposed as a property so the button types can add this ID to their default commands.
        /// </summary>
        public static string CommandID
        {
            get
            {
                return "{B95013A2-7035-45ed-A405-C18FAABDBE99}";
            }
        }

        public PauseAction()
            : base(CommandID,
                Resources.TogglePauseActionName,
                Resources.TogglePauseActionDescription,
                Resources.MainGroup,
                Resources.SubEyeTracking)
        {
            // Only the pause-on button type is listed here; the pause-off type links itself to
            // this command through its own default commands.
            base.ConnectedButtonTypeIDs = new List<string>();
            base.ConnectedButtonTypeIDs.Add(PauseOnButton.ButtonTypeID);
        }
        
        public override void ExecuteMpaci2Command(List<IProperty> properties)
        {
            Document.DisplayDocument.Application.Tools.MyTobiiWrapper.Pause = !Document.DisplayDocument.Application.Tools.MyTobiiWrapper.Pause;
            // Without this refresh, the pause on/off buttons would keep showing the old state.
            Document.UpdateEyeTrackingPauseButtonTypes();
        }
    }
}
