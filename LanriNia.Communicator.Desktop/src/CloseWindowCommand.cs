using System;
using System.Collections.Generic;
using LanriNia.Communicator.Desktop.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.Win32;
using VSCommunicatorLib;
using User = LanriNia.Communicator.Utilities.Win32.User;

namespace LanriNia.Communicator.Desktop
{
    /// <summary>
    /// This command closes the last active window it has no configuration.
    /// </summary>
    class CloseWindowCommand :
        PluginCommandClass<DesktopPlugin>
    {
        /// <summary>
        /// The message that asks a window to close.
        /// </summary>
        private const int WM_CLOSE = 0x0010;

        /// <summary>
        /// This is the id that uniquely targets the type of command on the client side.
        /// </summary>
        public static string CommandID
        {
            get { return "{D4A846F9-F788-49d6-9D76-BD4602CB8A52}"; }
        }

        /// <summary>
        /// The default constructor passing the read string values for the command.
        /// </summary>
        public CloseWindowCommand()
            : base(CommandID,
                   DesktopResources.CloseWindow,
                   DesktopResources.CloseWindowDescription,
                   DesktopResources.DesktopGroupName,
                   DesktopResources.WindowsSubGroup
                   )
        {
        }

        /// <summary>
        /// Close the window that was last marked as active.
        /// </summary>
        /// <param name="properties">The properties given for this command.</param>
        public override void Execute(List<IProperty> properties)
        {
            DisplayDocument document = Document.DisplayDocument;
            Window toolWindow = document.Application.Tools.Window;
            // A value of 0 means no previous window was recorded, and nothing is closed.
            int previousActive = document.Application.Tools.Window.PreviousActive;

            // Never close our own tool window.
            if (previousActive != 0 && !previousActive.Equals(toolWindow.hWnd))
            {
                // The handle is stored as an int and widened here to the pointer type that
                // PostMessage takes.
                IntPtr handle = new IntPtr(previousActive);
                // PostMessage queues the request and returns without waiting. WM_CLOSE only asks,
                // so the window may prompt the user or ignore it, and this command never learns
                // the result.
                User.PostMessage(handle, WM_CLOSE, 0, 0);
            }
        }
  
    }
}
