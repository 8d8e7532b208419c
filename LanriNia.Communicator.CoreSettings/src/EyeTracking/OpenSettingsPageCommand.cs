/*
 * Opens the gaze interaction settings display. Before navigating, it shows an informational
 * message when the wrapper reports a negative MPACI version, or else when the tracker is not
 * connected. The navigation to the special settings display happens in every case, after any
 * message. GetDetails always returns the same fixed resource text.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.CoreSettings.EyeTracking
{
    public class OpenSettingsPageCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = @"{D3DBF262-34CC-4bc4-868A-8FF59DD38C6B}";

        public OpenSettingsPageCommand() : 
            base(CommandID,
                Resources.OpenSettingsPageCommandName,
                Resources.OpenSettingsPageCommandDescription,
                Resources.MainGroup,
                Resources.OpenSettingsPageSubGroupName)
        {
        }
        
        public override void Execute(List<IProperty> properties)
        {
            // A negative version takes precedence, so the not-connected message appears only when
            // the version is zero or higher.
            if (Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.MpaciVersion < 0)
            {
                CommunicatorMessageBox.Show(Resources.PluginName, Resources.EyeTracking_OpenSettings_FunctionalityNotAvailable);
            }
            else if (!Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.IsConnected)
            {
                CommunicatorMessageBox.Show(Resources.PluginName, Resources.EyeTracking_OpenSettings_NotConnectedMessage); 
            }
                
            // The path is relative to the special-displays location marked by "$Specials$".
            Document.DisplayDocument.Application.Tools.NavigationHandler.GoToDisplay(@"$Specials$\GazeInteractionSettings.cdd");
        }

        public override string GetDetails(List<IProperty> properties)
        {
            return Resources.OpenSettingsPageCommandDetails;
        }        
    }
}
