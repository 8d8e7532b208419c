/*
 * Stops any speech playback, then asks the communicator's main window to close by posting WM_CLOSE
 * to its handle.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Desktop.Properties;
using LanriNia.Communicator.Utilities.Win32;

namespace LanriNia.Communicator.Desktop
{
    internal class ExitCommunicatorCommand : PluginCommandClass<DesktopPlugin>
    {
        /// <summary>
        /// A fixed identifier, passed to the base constructor together with the localized name,
        /// description, group and subgroup.
        /// </summary>
        public static string CommandID { get { return "{91A4FC39-78EF-4397-A000-8FD7F9F8F124}"; } }

        public ExitCommunicatorCommand()
            : base(CommandID, DesktopResources.ExitCommunicatorCommandName,
                DesktopResources.ExitCommunicatorCommandDescription,
                DesktopResources.DesktopGroupName, DesktopResources.MiscellaneousSubGroup)
        {

        }

        public override void Execute(List<IProperty> properties)
        {
            this.Document.DisplayDocument.Application.Tools.SpeechController.StopPlayback();            
            // PostMessage queues the message and returns at once, so Execute finishes before the
            // window handles the close.
            User.PostMessage(new IntPtr(this.Document.DisplayDocument.Application.Tools.Window.hWnd), 
                User.WM_CLOSE, 0, 0);       
        }
    }
}
