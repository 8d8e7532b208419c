/*
 * Command that opens the application's favorite chooser for the favorite category stored in its
 * properties. The base class reads the category and calls ExecuteCategoryCommand. That method maps
 * each of the four home page categories to the matching FavoriteType. It then refreshes the
 * plugin's buttons so that favorite buttons show the new choice.
 */
using System.Windows.Forms;
using LanriNia.Communicator.HomePage.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;

namespace LanriNia.Communicator.HomePage
{
    class ChooseFavoriteCommand : FavoriteCategoryCommand<HomePageDocument>    {
        public static string CommandID {
            get {
                return "{317D2561-5B67-4c94-9300-C80D8FEF879E}";
            }
        }        
        
        public ChooseFavoriteCommand()             : base(CommandID,                   HomePageResources.ChooseFavoriteCommandName,                   HomePageResources.ChooseFavoriteCommandDescription,                  HomePageResources.HomePageGroupName,                  HomePageResources.FavoritesSubGroup)        {
            // Unlike ClearFavoriteCommand, this command is flagged as button-only.
            ButtonOnlyCommand = true;
        }        
        
        protected override void ExecuteCategoryCommand(HomePageDocument.FavoriteCategory category)        {
            // A category outside the four cases opens no chooser, but the buttons are still
            // refreshed.
            switch (category)
            {                
                case HomePageDocument.FavoriteCategory.Communication:
                    Document.DisplayDocument.Application.Dialogs.
                        ChooseFavorite(FavoriteType.COMMUNICATION_BOARD);
                    break;
                case HomePageDocument.FavoriteCategory.Keyboard:
                    Document.DisplayDocument.Application.Dialogs.
                        ChooseFavorite(FavoriteType.KEYBOARD);
                    break;
                case HomePageDocument.FavoriteCategory.Email:
                    Document.DisplayDocument.Application.Dialogs.
                        ChooseFavorite(FavoriteType.EMAIL);
                    break;
                case HomePageDocument.FavoriteCategory.TextMessaging:
                    Document.DisplayDocument.Application.Dialogs.
                        ChooseFavorite(FavoriteType.TEXT_MESSAGING);
                    break;                
            }
            ((HomePagePlugin)Plugin).UpdateButtons();
        }
    }
}
