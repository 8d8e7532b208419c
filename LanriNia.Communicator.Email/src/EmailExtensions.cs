using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Email
{
    /// <summary>
    /// Asks the host to redraw the buttons of a button type of this plug-in.
    /// </summary>
    internal static class EmailExtensions
    {
        public static void RefreshButton(this IPlugin plugin, string buttonTypeId)
        {
            if (plugin.DisplayDocument != null)
                plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(buttonTypeId);
        }

        /// <summary>
        /// Also repaints the window at once, for changes shown while a long task runs.
        /// </summary>
        public static void RefreshButtonAndRedraw(this IPlugin plugin, string buttonTypeId)
        {
            if (plugin.DisplayDocument != null)
            {
                RefreshButton(plugin, buttonTypeId);
                plugin.DisplayDocument.Application.Tools.Window.Refresh();
            }
        }
    }
}
