/*
 * Partial HomePagePlugin built on CommunicatorPlugin<HomePageDocument>. Its constructor registers
 * the plugin's id, name and description and then fills in its commands and button types.
 * UpdateButtons asks the application's button type handler to refresh six selected-display,
 * favorite and active-selected button types by ID. It does nothing while no document or binding is
 * attached, or when tools are unavailable.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.HomePage.Properties;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using IDisplayDocument = VSCommunicatorLib.IDisplayDocument;

namespace LanriNia.Communicator.HomePage
{
    partial class HomePagePlugin : CommunicatorPlugin<HomePageDocument>    {
        /// <summary>
        /// ToString("B") writes the GUID with braces, and the result is upper-cased with invariant
        /// culture before being used as the plugin ID.
        /// </summary>
        public HomePagePlugin()             : base(NewButtons.HomePageGuid.ToString("B").ToUpperInvariant(),
              HomePageResources.HomePagePluginName,
              HomePageResources.HomePagePluginDescription,
              PluginType.Plugin)        {
            AddNewCommands();
            AddNewButtonTypes();
        }

        public void UpdateButtons()        {
            // Both the document and its binding must be set before Application can be reached; if
            // either is null, the refresh is skipped silently.
            if (_communicatorDocument != null && _communicatorDocument.DocumentBinding != null)            {
                Tools tools = _communicatorDocument.DocumentBinding.Application.Tools;
                if (tools != null)                {
                    ButtonTypeHandler buttonTypeHandler = tools.ButtonTypeHandler;
                    // The IDs are listed by hand, so a new button type has to be added here as
                    // well to be refreshed.
                    buttonTypeHandler.UpdateButtonsByType(SelectedDisplayButtonType.ButtonTypeID);
                    buttonTypeHandler.UpdateButtonsByType(SelectedDisplayPreviewButtonType.ButtonTypeID);
                    buttonTypeHandler.UpdateButtonsByType(SelectedDisplayScrollStatusButtonType.ButtonTypeID);
                    buttonTypeHandler.UpdateButtonsByType(FavoriteDisplayButtonType.ButtonTypeID);
                    buttonTypeHandler.UpdateButtonsByType(ActiveSelectedDisplayButtonType.ButtonTypeID);
                    buttonTypeHandler.UpdateButtonsByType(ActiveSelectedDisplayPreviewButtonType.ButtonTypeID);
                }
            }
        }

        private void AddNewCommands()        {
            AddCommand(new GoToSelectedDisplayCommand());
            AddCommand(new GoToFavoriteDisplayCommand());
            AddCommand(new ScrollSelectedDisplaysCommand());
            AddCommand(new RemoveSelectedDisplayCommand());
            AddCommand(new GoToActiveSelectedDisplayCommand());
            AddCommand(new ScrollActiveSelectedDisplayCommand());
            AddCommand(new RemoveActiveSelectedDisplayCommand());
            AddCommand(new MoveActiveSelectedDisplayCommand());
            AddCommand(new ChooseFavoriteCommand());
            AddCommand(new ClearFavoriteCommand());
            AddCommand(new ChangeSelectedDisplaysOrderCommand());
        }

        private void AddNewButtonTypes()        {
            // These are the same six button types that UpdateButtons refreshes.
            AddButtonType(new SelectedDisplayButtonType());
            AddButtonType(new FavoriteDisplayButtonType());
            AddButtonType(new SelectedDisplayPreviewButtonType());
            AddButtonType(new SelectedDisplayScrollStatusButtonType());
            AddButtonType(new ActiveSelectedDisplayButtonType());
            AddButtonType(new ActiveSelectedDisplayPreviewButtonType());
        }
    }
}
