/*
 * Command that clears the active user's favorite for one category by setting the matching
 * FavoriteOptions entry to an empty string. The category comes from the base class, which reads it
 * from the command properties. The plugin's buttons are then refreshed so favorite buttons reflect
 * the cleared value.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.HomePage.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.HomePage
{
    class ClearFavoriteCommand : FavoriteCategoryCommand<HomePageDocument>    {
        public static string CommandID {
            get {
                return "{5B08C340-30F8-43b9-953A-E854C8427FE2}";
            }
        }        
        public ClearFavoriteCommand()             : base(CommandID,                   HomePageResources.ClearFavoriteCommandName,                   HomePageResources.ClearFavoriteCommandDescription,                   HomePageResources.HomePageGroupName,                   HomePageResources.FavoritesSubGroup)        {
        }        
        
        protected override void ExecuteCategoryCommand(HomePageDocument.FavoriteCategory category)        {            
            // Each case writes exactly one FavoriteOptions field; any other value changes nothing
            // before the refresh.
            switch (category)
            {
                case HomePageDocument.FavoriteCategory.Communication:
                    Document.DisplayDocument.Application.ActiveUser.
                        UserOptions.FavoriteOptions.CommunicationBoard = String.Empty;
                    break;
                case HomePageDocument.FavoriteCategory.Keyboard:
                    Document.DisplayDocument.Application.ActiveUser.
                        UserOptions.FavoriteOptions.Keyboard = String.Empty;
                    break;
                case HomePageDocument.FavoriteCategory.Email:
                    Document.DisplayDocument.Application.ActiveUser.
                        UserOptions.FavoriteOptions.Email = String.Empty;
                    break;
                case HomePageDocument.FavoriteCategory.TextMessaging:
                    Document.DisplayDocument.Application.ActiveUser.
                        UserOptions.FavoriteOptions.TextMessaging = String.Empty;
                    break;
            } 
            ((HomePagePlugin)Plugin).UpdateButtons();
        }
    }
}
