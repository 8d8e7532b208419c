/*
 * A custom action that holds the plugin it acts on and flips the full-screen flag of the
 * application window. Execute does nothing unless the display document is in run view. The action
 * reports a fixed identifier, and its name and description come from resources.
 */
using System;
using LanriNia.Communicator.DeviceAccess.CustomActions;
using LanriNia.Communicator.Desktop.Properties;

namespace LanriNia.Communicator.Desktop.CustomActions
{
    internal class ToggleFullScreenCustomAction : ICustomAction
    {
        private readonly DesktopPlugin _plugin;

        internal ToggleFullScreenCustomAction(DesktopPlugin plugin)
        {
            _plugin = plugin;
        }

        public void Execute()
        {
            // Outside run view the call is silently ignored.
            if (_plugin.DisplayDocument.RunView)
            {
                _plugin.DisplayDocument.Application.Tools.Window.FullScreen = !_plugin.DisplayDocument.Application.Tools.Window.FullScreen;
            }
        }

        public Guid CustomActionId
        {
            // A new Guid object is built on every read, but it always carries the same value, so
            // the action keeps one identity.
            get { return new Guid("{B9DC1C5A-081B-4A6A-9650-B907F9C518B8}"); }
        }

        public string CustomActionName
        {
            get { return DesktopResources.ToggleFullScreenCustomActionName; }
        }

        public string CustomActionDescription
        {
            get { return DesktopResources.ToggleFullScreenCustomActionDescription; }
        }
    }
}
