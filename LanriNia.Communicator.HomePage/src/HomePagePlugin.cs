/*
 * Defines the home page plugin. It owns one HomePageDocument and hands that instance to each
 * command, button type and plugin property it creates, so all of them share the same state. The
 * host drives it through overrides: SetDisplayDocument passes the display document to the shared
 * document, and UserLoggedIn points the settings at the user's Home Page folder. Notify closes the
 * page on tab changes and refreshes buttons on settings changes, and PrepareSwitchUser saves and
 * releases the partner application handler. ConvertCommand turns Version3 script lines into
 * current commands and button properties, recording preferred preview types on the document.
 */
namespace LanriNia.Communicator.HomePage
{
   using System;
   using System.Collections.Generic;
   using System.Windows.Forms;

   using LanriNia.Communicator.PluginBase;

   using LanriNia.Communicator.HomePage.PartnerApplications;
   using LanriNia.Communicator.HomePage.PluginProperties;
   using LanriNia.Communicator.HomePage.Properties;

   public class HomePagePlugin : PluginClass
   {
      public const string SettingsFolder = "Home Page";

      // Private member variables.
      private readonly HomePageDocument _homePageDocument;

      // Construction.
      public HomePagePlugin()
      {
         ID = "{B8C3D562-3ACF-48f5-B912-E31C080A5116}";
         Name = HomePageResources.HomePagePluginName;
         DefaultVisible = false;

         // The document is created before any command or button type, so the loops below can give
         // every one of them this same instance.
         _homePageDocument = new HomePageDocument();

         Description = HomePageResources.PluginDescription;

         // Add commands.
         Commands.Add(new GoToSelectedDisplayCommand());
         Commands.Add(new GoToActiveSelectedDisplayCommand());
         Commands.Add(new SetActiveSelectedDisplayCommand());
         Commands.Add(new RemoveActiveSelectedDisplayCommand());
         Commands.Add(new MoveActiveSelectedDisplayCommand());
         Commands.Add(new CopyPathToVariableCommand());
         Commands.Add(new ScrollSelectedDisplaysCommand());
         Commands.Add(new ChangeSelectedDisplaysOrderCommand());
         Commands.Add(new GoToFavoriteDisplayCommand());
         Commands.Add(new ChooseFavoriteCommand());
         Commands.Add(new ClearFavoriteCommand());
         Commands.Add(new LaunchApplicationAction());
         Commands.Add(new ApplicationListScrollAction());
         Commands.Add(new ApplicationsListSelectAction());
         Commands.Add(new SelectedApplicationListScrollAction());

         // Each entry is cast to PluginCommandClass<HomePageDocument>, so any other type added to
         // Commands would throw InvalidCastException in this loop.
         foreach (PluginCommandClass<HomePageDocument> command in Commands)
         {
            // Commands reach the application through Document and refresh buttons through Plugin,
            // so both must be set before any command runs.
            command.Plugin = this;
            command.Document = _homePageDocument;
         }

         // Add button types.
         ButtonTypes.Add(new SelectedDisplayButtonType());
         ButtonTypes.Add(new ActiveSelectedDisplayButtonType());
         ButtonTypes.Add(new ActiveSelectedDisplayPreviewButtonType());
         ButtonTypes.Add(new FavoriteDisplayButtonType());
         ButtonTypes.Add(new SelectedDisplayScrollStatusButtonType());
         ButtonTypes.Add(new ApplicationListButtonType());
         ButtonTypes.Add(new ApplicationListScrollButtonType());
         ButtonTypes.Add(new ApplicationsListSelectedButtonType());
         ButtonTypes.Add(new SelectedApplicationsButtonType());
         ButtonTypes.Add(new ApplicationSelectedListScrollButtonType());

         // Button types get the same wiring, with the same cast requirement on every entry of
         // ButtonTypes.
         foreach (PluginButtonTypeClass<HomePageDocument> type in ButtonTypes)
         {
            type.Plugin = this;
            type.Document = _homePageDocument;
         }

         // Add plugin properties.
         PluginProperties.Add(new ActiveSelectedDisplayBkColor());
         PluginProperties.Add(new ShowActiveSelectedDisplay());

         // Plugin properties are wired the same way as commands and button types.
         foreach (PluginPropertyClass<HomePageDocument> property in PluginProperties)
         {
            property.Plugin = this;
            property.Document = _homePageDocument;
         }
      }

      // ----------------------------------------------------------
      // Point the settings to the user's Home Page settings folder.
      // ----------------------------------------------------------
      public override void UserLoggedIn(string userName)
      {
         // For example, a default settings folder ending in \Settings yields \Settings\Home Page\
         // as the directory.
         string settingsPath = DisplayDocument.Application.ActiveUser.GetDefaultFolder(
            VSCommunicatorLib.UserFolder.EDefaultFolder_DefaultSettings) + @"\Home Page\";

         // This runs on each login, so the settings directory follows whichever user logged in
         // last.
         Settings.Default.SetDirectory(settingsPath);
      }

      // Set the DisplayDocument.
      public override void SetDisplayDocument(VSCommunicatorLib.DisplayDocument displayDocument)
      {
         // The base call runs first; the shared document then holds the same display document,
         // which commands and button types reach through Document.DisplayDocument.
         base.SetDisplayDocument(displayDocument);
         _homePageDocument.DisplayDocument = displayDocument;
      }

      // ----------------------------------------------------------
      // Save the selected applications and release the handler.
      // ----------------------------------------------------------
      public override void PrepareSwitchUser()
      {
         // Page-close handling runs before the handler is saved and released.
         _homePageDocument.OnClosePage();
         // When no handler exists, saving and closing are skipped.
         if (!_homePageDocument.IsPartnerAppHandlerNull())
         {
            _homePageDocument.PartnerAppHandler.SaveSelectedApplications();
            _homePageDocument.PartnerAppHandler.Close();
            // Clearing the reference makes a later PrepareSwitchUser skip this block instead of
            // saving or closing the same handler again.
            _homePageDocument.PartnerAppHandler = null;
         }
      }

      // ----------------------------------------------------------
      // Update the buttons on the page.
      // ----------------------------------------------------------
      public void UpdateButtons()
      {
         // The loop covers every registered button type, so a type added in the constructor is
         // refreshed with no change here; each entry must be a
         // PluginButtonTypeClass<HomePageDocument> for the cast.
         VSCommunicatorLib.ButtonTypeHandler buttonTypeHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;

         foreach (PluginButtonTypeClass<HomePageDocument> buttonType in ButtonTypes)
         {
            buttonTypeHandler.UpdateButtonsByType(buttonType.ID);
         }
      }

      // ----------------------------------------------------------
      // Handle application notifications.
      // ----------------------------------------------------------
      public override void Notify(int notifyID, string extraInformation)
      {
         // The raw ID is cast to the notification enum; any value other than the two handled below
         // is ignored.
         VSCommunicatorLib.CommunicatorNotify notifyReason = (VSCommunicatorLib.CommunicatorNotify)notifyID;
         if (notifyReason == VSCommunicatorLib.CommunicatorNotify.ENotify_TabChanged)
         {
            // A tab change gets the same page-close handling as a user switch.
            _homePageDocument.OnClosePage();
         }
         else if (notifyReason == VSCommunicatorLib.CommunicatorNotify.ENotify_SettingsChanged)
         {
            UpdateButtons();
         }
      }

      // ----------------------------------------------------------
      // Show the property settings dialog for this plugin.
      // ----------------------------------------------------------
      public override bool ShowPropertySettingsDialog(ref List<PluginPropertyValue> propertiesPage,
                                                      ref List<PluginPropertyValue> propertiesDisplay,
                                                      ref List<PluginPropertyValue> propertiesAllPages)
      {
         HomePagePropertiesForm dlg = new HomePagePropertiesForm(DisplayDocument, this, ref propertiesPage,
                                                                  ref propertiesDisplay, ref propertiesAllPages);
         DialogResult result = dlg.ShowDialog();

         // Only OK returns true; Cancel or closing the window returns false.
         return (result == DialogResult.OK);
      }

      /// <summary>
      /// Sets the text in the Page Properties Menu
      /// </summary>
      public override string PluginPropertiesText
      {
         // Fixed text, not taken from HomePageResources like the plugin name and description.
         get { return "Home Page Properties"; }
      }

      #region Convert

      /// <summary>
      /// Converts a Version3 script command to the current commands.
      /// </summary>
      /// <param name="line">The Version3 command script.</param>
      /// <returns>False if unable to convert, true to use the converted command.</returns>
      public override bool ConvertCommand(string line)
      {
         Version3ScriptCommandParser scriptLine = new Version3ScriptCommandParser(line);
         string remark; // General use string for remarks.
         string command = scriptLine.GetCommand();
         string buttonID; // Button ID.
         string type; // Type of button.

         // Use the command converter so the new commands are written into the command buffer.
         VSCommunicatorLib.Version3CommandConverter cmdConv = DisplayDocument.Application.Tools.CommandConverter;

         // FavoritesOrder.RegisterSelectedDisplayButton, sdbutton
         if (string.Compare(command, "FavoritesOrder.RegisterSelectedDisplayButton", true) == 0)
         {
            // Parameter 0 is the button ID here; the true flag differs from the favorite case
            // below, which passes false.
            buttonID = scriptLine.GetStringParameter(0);
            cmdConv.RegisterCommandToButtonType(buttonID, SelectedDisplayButtonType.ButtonTypeID, true);
            // The preview type is read from the document at conversion time, so a
            // SetListOfSelectedDisplayMode line affects only buttons converted after it.
            cmdConv.AddPropertyToButton(buttonID, HomePageDocument.PropertyPreviewType, ((int)_homePageDocument.PreferredSelectedPageSetPreviewType).ToString());
            return true;
         }
         // FavoritesOrder.RegisterFavoriteDisplayButton, CHOOSE_COMMUNICATION, fav1button
         if (string.Compare(command, "FavoritesOrder.RegisterFavoriteDisplayButton", true) == 0)
         {
            // Here the button ID is parameter 1, because parameter 0 holds the category.
            buttonID = scriptLine.GetStringParameter(1);
            cmdConv.RegisterCommandToButtonType(buttonID, FavoriteDisplayButtonType.ButtonTypeID, false);

            // Update the property "Category"
            type = scriptLine.GetStringParameter(0);
            // For example, CHOOSE_EMAIL becomes EMAIL; a null type skips the prefix strip.
            if (type != null && type.StartsWith("CHOOSE_", StringComparison.OrdinalIgnoreCase)) type = type.Substring("CHOOSE_".Length);
            // Matching is a case-insensitive exact compare after any "CHOOSE_" prefix is removed, so
            // an unknown category matches none of these and no category is written; GetCategory
            // then falls back to Communication.
            if (string.Compare(type, "Communication", true) == 0) cmdConv.AddPropertyToButton(buttonID, FavoriteButtonType.PropertySelectedCategory, ((int)HomePageDocument.FavoriteCategory.Communication).ToString());
            else if (string.Compare(type, "Keyboard", true) == 0) cmdConv.AddPropertyToButton(buttonID, FavoriteButtonType.PropertySelectedCategory, ((int)HomePageDocument.FavoriteCategory.Keyboard).ToString());
            else if (string.Compare(type, "Email", true) == 0) cmdConv.AddPropertyToButton(buttonID, FavoriteButtonType.PropertySelectedCategory, ((int)HomePageDocument.FavoriteCategory.Email).ToString());
            else if (string.Compare(type, "TextMessaging", true) == 0) cmdConv.AddPropertyToButton(buttonID, FavoriteButtonType.PropertySelectedCategory, ((int)HomePageDocument.FavoriteCategory.TextMessaging).ToString());

            // As with selected buttons, the favorite preview preference reached so far in the
            // script is written.
            cmdConv.AddPropertyToButton(buttonID, FavoriteButtonType.PropertyPreviewType, ((int)_homePageDocument.PreferredFavoritePageSetPreviewType).ToString());
            return true;
         }
         // FavoritesOrder.ScrollSelectedDisplaysDown
         if (string.Compare(command, "FavoritesOrder.ScrollSelectedDisplaysDown", true) == 0)
         {
            // Scrolling down is stored as direction 1 and scrolling up as 0.
            cmdConv.AddCommandWithParameter(ScrollSelectedDisplaysCommand.CommandID, "Scroll Direction", 1.ToString());
            return true;
         }
         // FavoritesOrder.ScrollSelectedDisplaysUp
         if (string.Compare(command, "FavoritesOrder.ScrollSelectedDisplaysUp", true) == 0)
         {
            cmdConv.AddCommandWithParameter(ScrollSelectedDisplaysCommand.CommandID, "Scroll Direction", 0.ToString());
            return true;
         }
         // FavoritesOrder.GoToSelectedDisplay
         if (string.Compare(command, "FavoritesOrder.GoToSelectedDisplay", true) == 0)
         {
            cmdConv.AddCommand(GoToSelectedDisplayCommand.CommandID);
            return true;
         }
         // FavoritesOrder.SetSelectedDisplayViewMode
         if (string.Compare(command, "FavoritesOrder.SetSelectedDisplayViewMode", true) == 0)
         {
            // not used, do nothing.
            return true;
         }
         // FavoritesOrder.SetFavoritesDisplayMode
         if (string.Compare(command, "FavoritesOrder.SetFavoritesDisplayMode", true) == 0)
         {
            remark = scriptLine.GetStringParameter(0);
            // TEXT, PREVIEW and SYMBOL map to Text, Thumbnail and Icon; any other value leaves the
            // preference unchanged, but the line still counts as converted.
            if (String.Compare(remark, "TEXT", true) == 0) _homePageDocument.PreferredFavoritePageSetPreviewType = HomePageDocument.PageSetPreviewType.Text;
            else if (String.Compare(remark, "PREVIEW", true) == 0) _homePageDocument.PreferredFavoritePageSetPreviewType = HomePageDocument.PageSetPreviewType.Thumbnail;
            else if (String.Compare(remark, "SYMBOL", true) == 0) _homePageDocument.PreferredFavoritePageSetPreviewType = HomePageDocument.PageSetPreviewType.Icon;

            return true;
         }
         // FavoritesOrder.SetListOfSelectedDisplayMode
         if (string.Compare(command, "FavoritesOrder.SetListOfSelectedDisplayMode", true) == 0)
         {
            remark = scriptLine.GetStringParameter(0);
            // Only TEXT and PREVIEW are recognised for selected displays; any other value, SYMBOL
            // included, keeps the current preference.
            if (String.Compare(remark, "TEXT", true) == 0) _homePageDocument.PreferredSelectedPageSetPreviewType = HomePageDocument.PageSetPreviewType.Text;
            else if (String.Compare(remark, "PREVIEW", true) == 0) _homePageDocument.PreferredSelectedPageSetPreviewType = HomePageDocument.PageSetPreviewType.Thumbnail;

            return true;
         }

         return false;
      }
      #endregion
   }
}
