using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using Resources = LanriNia.Communicator.SystemSelectHomePlugin.Properties.Resources;

namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    /// <summary>
    /// Makes the highlighted home page set the active user's home.
    /// </summary>
    internal class ChangeCurrentUserHome : PluginCommandClass<SystemSelectHomeDocument>
    {
        public ChangeCurrentUserHome()
            : base("{C41F8E25-7A3B-4D69-B0E2-5F19D8A6C374}", Resources.ChangeCurrentUserHomeName, Resources.ChangeCurrentUserHomeDescription, Resources.SubSystem, Resources.SystemSelectHomePluginName)
        {
        }

        /// <summary>
        /// Nothing changes while no home is highlighted.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            if (!Document.IsInitialized)
            {
                Document.Initialize();
            }
            string home = Document.GetHighlightedUserHomeFullPath();
            if (home.Length == 0)
            {
                return;
            }
            Document.DisplayDocument.Application.ActiveUser.UserOptions.GeneralOptions.UserHome = home;
            ((SystemSelectHomePlugin)Plugin).UpdateButtons();
        }
    }
}
