/*
 * Supplies the state and lookups behind home-page list buttons: for a given button it works out
 * which selected page set, partner application or favorite file to show, and wraps that in a
 * SelectedListItem. Button parameters give the context name, preview type and favorite category.
 * The active user's options give the selected page sets and favorites, and a lazily built
 * PartnerApplicationHandler gives the partner applications. Scroll offsets and active indexes are
 * kept per context name, and SetViewMode decides once per page whether favorites stay in the
 * lists. DisplayDocument must be set before any lookup, and OnClosePage resets the view state
 * between pages.
 */
namespace LanriNia.Communicator.HomePage
{
   using System;
   using System.Collections.Generic;

   using LanriNia.Communicator.PluginUtilities;
   using LanriNia.Communicator.PluginUtilities.UserControls;

   using VSCommunicatorLib;
   using LanriNia.Communicator.HomePage.PartnerApplications;

   using LanriNia.Communicator.Utilities;

   /// <summary>
   /// Also serves as the IContentContextCollectionProvider for the active user's content contexts,
   /// which it reaches through DisplayDocument.
   /// </summary>
   public class HomePageDocument : IContentContextCollectionProvider
   {
      // this should never be changed because other portions of software rely upon the key that is set, and by changing
      // this string it changes the key too, thus breaking the simulator button loading working, VIS-15585.
      internal const string PropertySelectedContentContext = "SelectedContentContext";
      /// <summary>
      /// Name of the button parameter whose text holds a PageSetPreviewType as an integer;
      /// GetPreviewTypeFromButtonType parses it.
      /// </summary>
      internal const string PropertyPreviewType = "PreviewType";

      /// <summary>
      /// The explicit numbers matter because GetCategory turns the button's stored category text
      /// into this enum with Convert.ToInt32.
      /// </summary>
      public enum FavoriteCategory
      {
         Communication = 0,
         Keyboard = 1,
         Email = 2,
         TextMessaging = 3
      }

      /// <summary>
      /// The explicit numbers matter because button parameters store the preview type as integer
      /// text, which is parsed and cast straight to this enum.
      /// </summary>
      public enum PageSetPreviewType
      {
         Thumbnail = 0,
         Icon = 1,
         Text = 2,
         ThumbnailAndText = 3
      }

      // Member variables.
      private DisplayDocument _displayDocument;
      /// <summary>
      /// When false, page sets that match one of the user's four favorite files are left out of the
      /// selected lists and their counts.
      /// </summary>
      private bool _listFavorites;
      /// <summary>
      /// Makes SetViewMode act only once per page; OnClosePage clears it.
      /// </summary>
      private bool _viewModeSet;

      /// <summary>
      /// Scroll offset per content context name, counted in whole screens of buttons rather than in
      /// rows (see GetListIndexForButtonType).
      /// </summary>
      private readonly Dictionary<string, int> _scrollOffsets = new Dictionary<string, int>();
      private readonly Dictionary<string, int> _activeDisplaysIndexes = new Dictionary<string, int>();

      private PageSetPreviewType _preferredSelectedPageSetPreviewType;
      private PageSetPreviewType _preferredFavoritePageSetPreviewType;
      private PartnerApplicationHandler _partnerAppHandler;

      public HomePageDocument()
      {
         _displayDocument = null;
         _partnerAppHandler = null;

         // Reuses the reset logic so a new instance starts with the same defaults as a page that
         // has just been closed.
         OnClosePage();
      }

      ~HomePageDocument()
      {
         _displayDocument = null;
      }

      /// <summary>
      /// Each icon getter writes an embedded resource into a TempFile under a fixed file name and
      /// returns that file's path.
      /// </summary>
      public static string GetKeyboardIcon()
      {
         TempFile tempFile = new TempFile(Properties.HomePageResources.KeyboardIcon, "KeyboardIcon.png");
         return (tempFile.Path);
      }

      public static string GetEmailIcon()
      {
         TempFile tempFile = new TempFile(Properties.HomePageResources.EmailIcon, "EmailIcon.png");
         return (tempFile.Path);
      }

      public static string GetTelephoneIcon()
      {
         TempFile tempFile = new TempFile(Properties.HomePageResources.Telephone, "TelephoneIcon.png");
         return (tempFile.Path);
      }

      public static string GetCommunicationIcon()
      {
         TempFile tempFile = new TempFile(Properties.HomePageResources.CommunicationIcon, "CommunicationIcon.png");
         return (tempFile.Path);
      }

      /// <summary>
      /// Resets the per-page view state: favorites listed again, view mode undecided, and both
      /// preferred preview types back to Text. The scroll offsets and active indexes are not
      /// cleared.
      /// </summary>
      public void OnClosePage()
      {
         // Initialize the member variables.
         _viewModeSet = false;
         _listFavorites = true;
         _preferredFavoritePageSetPreviewType = PageSetPreviewType.Text;
         _preferredSelectedPageSetPreviewType = PageSetPreviewType.Text;
      }

      #region Properties

      public PageSetPreviewType PreferredSelectedPageSetPreviewType
      {
         get { return _preferredSelectedPageSetPreviewType; }
         set { _preferredSelectedPageSetPreviewType = value; }
      }

      public PageSetPreviewType PreferredFavoritePageSetPreviewType
      {
         get { return _preferredFavoritePageSetPreviewType; }
         set { _preferredFavoritePageSetPreviewType = value; }
      }

      public bool IsPartnerAppHandlerNull()
      {
         // Lets callers test for a handler without going through PartnerAppHandler, whose getter
         // would create one.
         return (_partnerAppHandler == null);
      }

      public PartnerApplicationHandler PartnerAppHandler
      {
         get
         {
            // The handler is created on first use and bound to whatever DisplayDocument holds at
            // that moment, so DisplayDocument should be set first.
            if (_partnerAppHandler == null)
               _partnerAppHandler = new PartnerApplicationHandler(_displayDocument);

            return _partnerAppHandler;
         }
         set
         {
            _partnerAppHandler = value;
         }
      }

      public DisplayDocument DisplayDocument
      {
         get { return _displayDocument; }

         set
         {
            _displayDocument = value;
            // Clearing the document saves the partner-application selection, closes the handler
            // and drops it, so the next access builds a new one for the next document.
            if (value == null && this._partnerAppHandler != null)
            {
               this._partnerAppHandler.SaveSelectedApplications();
               this._partnerAppHandler.Close();
               this._partnerAppHandler = null;
            }
         }
      }

      public bool ListFavorites
      {
         get { return _listFavorites; }
      }
      #endregion

      #region Methods
      /// <summary>
      /// A context with no stored offset gives 0, the default int left by TryGetValue.
      /// </summary>
      public int GetSelectedPageSetsScrollOffset(string contextName)
      {
         int status;
         _scrollOffsets.TryGetValue(contextName, out status);
         return status;
      }

      public void SetSelectedPageSetsScrollOffset(string contextName, int status)
      {
         _scrollOffsets[contextName] = status;
      }

      /// <summary>
      /// Unlike the scroll offset, a context with no stored index gives -1 rather than 0.
      /// </summary>
      public int GetActiveSelectedPageSetsIndex(string contextName)
      {
         int index;
         if (_activeDisplaysIndexes.TryGetValue(contextName, out index))
         {
            return index;
         }
         return -1;
      }

      public void SetActiveSelectedPageSetsIndex(string contextName, int index)
      {
         _activeDisplaysIndexes[contextName] = index;
      }

      public void SetViewMode()
      {
         // Only the first call after construction or OnClosePage has an effect. If the active page
         // has at least one favorite button, favorites are hidden from the lists from then on, and
         // only OnClosePage turns them back on.
         if (!_viewModeSet)
         {
            _viewModeSet = true;

            if (this.GetButtonCountByType(FavoriteDisplayButtonType.ButtonTypeID) > 0)
            {
               _listFavorites = false;
            }
         }
      }

      /// <summary>
      /// Counts buttons of the given type on the active page; a page that is not set counts as 0.
      /// DisplayDocument and its Display must not be null.
      /// </summary>
      private int GetButtonCountByType(string id)
      {
         // Get the current display
         Page currPage = DisplayDocument.Display.ActivePage;

         if (currPage != null)
         {
            return currPage.GetButtonCountByType(id);
         }

         return 0;
      }

      /// <summary>
      /// Returns the selected applications' names in list order. The list stays empty when the
      /// handler's full application list has no rows, even if the selected list has entries.
      /// </summary>
      private IList<string> GetSelectedPartnerApplications()
      {
         IList<string> selectedAppCollection = new List<string>();
         
         // If there are no rows in the ApplicationListScrollHandler, 
         // we should not loop through all the items in the SelectedApplications list.
         if (PartnerAppHandler.ApplicationListHandler.ListCount > 0)
         {
            SelectedApplicationsScrollHandler selectedAppCollectionHandler = PartnerAppHandler.SelectedApplicationListHandler;
            for (int i = 0; i < selectedAppCollectionHandler.ListCount; ++i)
            {
               selectedAppCollection.Add(selectedAppCollectionHandler.GetApplicationNameAtIndex(i));
            }
         }
         return selectedAppCollection;
      }

      private IList<string> GetSelectedPageSets(string contextName)
      {
         // Construct the list of displays to include.
         IList<string> filteredSet = new List<string>();
         ISelectedDisplaysCollection selectedSet = GetSelectedPageSetCollection(contextName);

         if (selectedSet != null)
         {
            for (int i = 0; i < selectedSet.Count; i++)
            {
               string selectedPageSet = selectedSet.GetAt(i);
               // Each page set is kept when favorites are listed or when it is not a favorite;
               // GetSelectedPageSetsCount applies the same test, so the two stay in step.
               if (ListFavorites || !IsFavorite(selectedPageSet))
               {
                  filteredSet.Add(selectedPageSet);
               }
            }
         }

         return filteredSet;
      }

      /// <summary>
      /// Partner applications appear only in the default content context, as judged by the active
      /// user's content-context collection.
      /// </summary>
      private bool IsPartnerApplicationsVisible(string contextName)
      {
         User activeUser = DisplayDocument.Application.ActiveUser;
         return activeUser.UserOptions.ContentContextCollection.IsNameDefault(contextName);
      }

      /// <summary>
      /// Total number of list slots for a context: filtered page sets first, then selected partner
      /// applications when the context is the default one. For example, 3 page sets and 2
      /// applications give 5.
      /// </summary>
      public int GetPageSetAndPartnerApplicationCount(string contextName)
      {
         int count = GetSelectedPageSetsCount(contextName);

         if (IsPartnerApplicationsVisible(contextName))
         {
            count += PartnerAppHandler.SelectedApplicationListHandler.ListCount;
         }

         return count;
      }

      /// <summary>
      /// Counts the same entries GetSelectedPageSets would return without building the list, by
      /// starting at the full count and subtracting each excluded favorite.
      /// </summary>
      public int GetSelectedPageSetsCount(string contextName)
      {
         // Construct the list of displays to include.
         ISelectedDisplaysCollection selectedSet = GetSelectedPageSetCollection(contextName);
         if (selectedSet == null)
         {
            return 0;
         }

         int filteredSetCount = selectedSet.Count;
         for (int i = 0; i < selectedSet.Count; i++)
         {
            string selectedPageSet = selectedSet.GetAt(i);
            if (!ListFavorites && IsFavorite(selectedPageSet))
            {
               filteredSetCount--;
            }
         }

         return filteredSetCount;
      }

      /// <summary>
      /// A path is a favorite when it matches, ignoring case, any of the user's four favorite
      /// files. When there are no favorite options the result is false.
      /// </summary>
      private bool IsFavorite(string fileFullPath)
      {
         FavoriteOptions favoriteOptions = DisplayDocument.Application.ActiveUser.UserOptions.FavoriteOptions;
         if (favoriteOptions != null)
         {
            if (string.Compare(favoriteOptions.CommunicationBoard, fileFullPath, true) == 0)
            {
               return true;
            }
            if (string.Compare(favoriteOptions.Keyboard, fileFullPath, true) == 0)
            {
               return true;
            }
            if (string.Compare(favoriteOptions.Email, fileFullPath, true) == 0)
            {
               return true;
            }
            if (string.Compare(favoriteOptions.TextMessaging, fileFullPath, true) == 0)
            {
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// Maps a list button to its entry. The button's index plus scrolling gives a slot, the slot
      /// is checked against the page-set-plus-application total, and then it is read from one of
      /// the two lists. Returns null when the button has no context parameter or the slot is out of
      /// range.
      /// </summary>
      internal SelectedListItem GetSelectedListItem(IButtonType buttonType)
      {
         // Get the content context name, for example assistive touch or accessibility.
         var parameter = buttonType.GetByName(PropertySelectedContentContext); // For CR ID 2192
         if (parameter == null)
         {
            return null;
         }

         string contextName = parameter.Value ?? string.Empty;
         var previewType = GetPreviewTypeFromButtonType(buttonType);
         int listIndex = GetListIndexForButtonType(buttonType);

         var selectedDisplays = GetSelectedPageSets(contextName);
         var selectedPartnerApps = GetSelectedPartnerApplications();

         string selectedName;
         string selectedThumbnailPath;
         IList<string> selectedList;

         bool showingPartnerApps = IsPartnerApplicationsVisible(contextName);
         // Page sets fill the first slots, so any slot at or past their count falls into the
         // partner applications.
         bool selectingPartnerApp = listIndex >= (selectedDisplays.Count);

         int count = GetPageSetAndPartnerApplicationCount(contextName);
         if(listIndex < 0 || listIndex >= count)
         {
            return null;
         }

         if (showingPartnerApps && selectingPartnerApp)
         {
            // Example: with 3 page sets and slot 4, the partner application index is 4 - 3 = 1.
            listIndex -= selectedDisplays.Count;
            selectedName = GetPartnerApplicationName(listIndex);
            selectedThumbnailPath = GetPartnerApplicationThumbnail(listIndex);
            selectedList = selectedPartnerApps;
         }
         else
         {
            // Page-set name and icon come from the page-set info provider, not from the stored
            // path.
            string selectedPageSet = selectedDisplays[listIndex];
            PageSetInfo pageSetInfo = DisplayDocument.Application.Tools.PageSetInfoProvider.GetPageSetInfo(selectedPageSet);
            selectedName = pageSetInfo.Name;
            selectedThumbnailPath = pageSetInfo.IconPath;
            selectedList = selectedDisplays;
         }

         // The isApplication flag is true only when the slot really falls in the
         // partner-application part; otherwise it is a page set even in the default context.
         return CreateSelectedListItem(selectedList, selectedName, selectedThumbnailPath, showingPartnerApps && selectingPartnerApp, listIndex, previewType);
      }

      /// <summary>
      /// Turns the button's position into a slot across all scrolled screens: the button count per
      /// screen is the highest list index on the active page plus one. Example: highest index 5
      /// gives 6 buttons, and with scroll offset 2 a button at ListIndex 3 maps to 3 + 6 * 2 = 15.
      /// </summary>
      private int GetListIndexForButtonType(IButtonType buttonType)
      {
         // Always refer to the display to get the number of buttons, specifically for Files button
         string contextName = GetContextNameFromButtonType(buttonType);
         int numButtons = DisplayDocument.Display.ActivePage.GetHighestListIndexByType(buttonType.ButtonTypeID) + 1;
         int scrollIndex = GetSelectedPageSetsScrollOffset(contextName);
         int buttonIndex = buttonType.ListIndex;

         return (buttonIndex + (numButtons * scrollIndex));
      }

      /// <summary>
      /// An index past the selected applications gives an empty name rather than an exception; the
      /// thumbnail lookup below does the same.
      /// </summary>
      private string GetPartnerApplicationName(int index)
      {
         if (PartnerAppHandler.SelectedApplicationListHandler.ListCount > index)
         {
            return (PartnerAppHandler.SelectedApplicationListHandler.GetApplicationAtIndex(index).Title);
         }
         return string.Empty;
      }

      private string GetPartnerApplicationThumbnail(int index)
      {
         if (PartnerAppHandler.SelectedApplicationListHandler.ListCount > index)
         {
            return PartnerAppHandler.SelectedApplicationListHandler.GetApplicationAtIndex(index).IconPath;
         }
         return string.Empty;
      }

      /// <summary>
      /// Returns null when the index falls outside the given list, for example when the
      /// partner-application name list came back empty. Otherwise the item keeps the list entry,
      /// the display name, the thumbnail and the index within that list.
      /// </summary>
      private static SelectedListItem CreateSelectedListItem(IList<string> selected, string name, string thumbnailPath,
         bool isApplication, int index, PageSetPreviewType previewType)
      {
         if (index >= 0 && index < selected.Count)
         {
            string selectedPageSet = selected[index];
            return new SelectedListItem(selectedPageSet, name, thumbnailPath, null, isApplication, previewType, index);
         }
         return null;
      }

      private static PageSetPreviewType GetPreviewTypeFromButtonType(IButtonType buttonType)
      {
         // Buttons with no preview-type parameter, or with text that is not an integer, fall back
         // to Thumbnail.
         PageSetPreviewType previewType = PageSetPreviewType.Thumbnail;
         var parameter = buttonType.GetByName(PropertyPreviewType); // For CR ID 2192
         if (parameter != null)
         {
            string value = parameter.Value;
            int intType;
            if (int.TryParse(value, out intType))
            {
               previewType = (PageSetPreviewType) intType;
            }
         }
         return previewType;
      }

      /// <summary>
      /// Finds the active user's content context by name through GetOrAddByName and returns its
      /// selected page sets, or null when no context comes back.
      /// </summary>
      private ISelectedDisplaysCollection GetSelectedPageSetCollection(string contextName)
      {
         User user = DisplayDocument.Application.ActiveUser;
         var contentContext = user.UserOptions.ContentContextCollection.GetOrAddByName(contextName);

         if (contentContext != null)
         {
            return contentContext.SelectedPageSets;
         }
         return null;
      }

      /// <summary>
      /// Missing parameter and null value both give an empty string, so the result can be used
      /// straight away as a dictionary key for the scroll offsets.
      /// </summary>
      public static string GetContextNameFromButtonType(IButtonType type)
      {
         var parameter = type.GetByName(PropertySelectedContentContext); // For CR ID 2192
         if( parameter == null)
         {
            return string.Empty;
         }
         return parameter.Value ?? string.Empty;
      }

      /// <summary>
      /// Picks the user's favorite file path for a category; any value outside the four names falls
      /// back to the communication board.
      /// </summary>
      private static string GetFavoriteFileName(FavoriteOptions favOp, FavoriteCategory category)
      {
         switch (category)
         {
            case FavoriteCategory.Communication:
               return favOp.CommunicationBoard;
            case FavoriteCategory.Keyboard:
               return favOp.Keyboard;
            case FavoriteCategory.Email:
               return favOp.Email;
            case FavoriteCategory.TextMessaging:
               return favOp.TextMessaging;
            default:
               return favOp.CommunicationBoard;
         }
      }

      /// <summary>
      /// Text messaging uses the telephone icon; any unknown category gets the communication icon.
      /// </summary>
      private static string GetFavoriteIconPath(FavoriteCategory category)
      {
         switch (category)
         {
            case FavoriteCategory.Communication:
               return GetCommunicationIcon();
            case FavoriteCategory.Keyboard:
               return GetKeyboardIcon();
            case FavoriteCategory.Email:
               return GetEmailIcon();
            case FavoriteCategory.TextMessaging:
               return GetTelephoneIcon();
            default:
               return GetCommunicationIcon();
         }
      }

      /// <summary>
      /// A missing button, missing parameter or empty value gives Communication. Text that
      /// Convert.ToInt32 rejects is reported through ExceptionHandler and also gives Communication.
      /// </summary>
      public static FavoriteCategory GetCategory(ButtonType buttonType)
      {
         FavoriteCategory category = FavoriteCategory.Communication;
         if (buttonType != null)
         {
            // Get the default selected index.
            // Always refer to the buttonType to get exact string representation, otherwise you might
            // get a cached value that is not the buttonType's real value.
            var parameter = buttonType.GetByName(FavoriteButtonType.PropertySelectedCategory);
            if (parameter != null && parameter.Value != string.Empty) // For CR ID 2192
            {
               try
               {
                  category = (FavoriteCategory) Convert.ToInt32(parameter.Value);
               }
               catch (Exception e)
               {
                  ExceptionHandler.ShowException(e);
                  category = FavoriteCategory.Communication;
               }
            }
         }
         return category;
      }
      #endregion

      #region IContentContextCollectionProvider
      /// <summary>
      /// Always read live from the active user, so DisplayDocument and its Application must be set
      /// before this is used.
      /// </summary>
      public IContentContextCollection ContentContextCollection
      {
         get
         {
            return DisplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection;
         }
      }
      #endregion

      /// <summary>
      /// Builds the entry for a favorite button: the category chooses the file, and the page-set
      /// info gives the name and thumbnail. The category icon is added as a separate path, and the
      /// item always has index 0 and is never marked as an application.
      /// </summary>
      internal SelectedListItem GetFavoriteItem(ButtonType type)
      {
         UserOptions userOption = DisplayDocument.Application.ActiveUser.UserOptions;
         FavoriteOptions favOption = userOption.FavoriteOptions;
         FavoriteCategory category = GetCategory(type);
         PageSetPreviewType previewType = GetPreviewTypeFromButtonType(type);

         string fileFullPath = GetFavoriteFileName(favOption, category);
         string iconPath = GetFavoriteIconPath(category);
         PageSetInfo pageSetInfo = DisplayDocument.Application.Tools.PageSetInfoProvider.GetPageSetInfo(fileFullPath);

         return new SelectedListItem(fileFullPath, pageSetInfo.Name, pageSetInfo.ThumbnailPath, iconPath, false, previewType, 0);
      }

   }
}
