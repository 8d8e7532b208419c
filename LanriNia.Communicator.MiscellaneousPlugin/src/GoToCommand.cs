/*
 * Implements a navigation command that stores a destination kind, an action and a "third" argument
 * as string properties, then replays them against the application's navigation handler. ShowDialog
 * fills the property list from a GoToDialog and rebuilds it. Execute reads the list back and
 * dispatches first by destination and then by action. GetDetails turns the same list into a
 * readable summary. All three use the same property keys and the same parse helpers, which accept
 * either an enum name or its integer value, so a list holding either form is understood.
 */
namespace LanriNia.Communicator.MiscellaneousPlugin
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.PluginUtilities.Displays;
    using LanriNia.Communicator.Utilities.Win32;
    using User = LanriNia.Communicator.Utilities.Win32.User;
    using VSCommunicatorLib;

    #endregion

    /// <summary>
    /// Command registered under CommandID. Its property list is written by ShowDialog and read by
    /// Execute and GetDetails, so all three must agree on the keys and on how values are encoded.
    /// </summary>
    public class GoToCommand : PluginCommandClass<MiscellaneousPlugin>
    {
        #region Enums

        /// <summary>
        /// ShowDialog stores these values as integers, so the numbers are part of the stored
        /// format: none is 0, page 1, display 2 (implicit), popup 3. Renumbering would change what
        /// existing property lists mean.
        /// </summary>
        public enum DestinationType
        {
            page = 1,
            display,
            popup,
            none = 0
        }

        /// <summary>
        /// ShowDialog also stores these as integers: none 0, certain 1, back 2, forward 3, previous
        /// 4, next 5, first 6, last 7, standard 8, show 9, close 10, system 11. Inserting a member
        /// in the middle would shift every later value.
        /// </summary>
        public enum Action
        {
            none = 0,
            certain,
            back,
            forward,
            previous,
            next,
            first,
            last,
            standard,
            show,
            close,
            system
        }

        /// <summary>
        /// Parsed from the third argument when the action is standard. By counting, none is 0, home
        /// 1, board 2, email 3, keyboard 4, sms 5, WelcomePage 6, ViewReadyMades 7, SetupWizard 8,
        /// ChangeUser 9, StartupPage 10.
        /// </summary>
        public enum StandardDisplay
        {
            none = 0,
            home,
            board,
            email,
            keyboard,
            sms,
            WelcomePage,
            ViewReadyMades,
            SetupWizard,
            ChangeUser,
            StartupPage
        }

        #endregion Enums

        #region Constants and Fields

        /// <summary>
        /// Fixed identifier passed to the base constructor. It is returned from a static property
        /// so it can be used both there and elsewhere.
        /// </summary>
        public static string CommandID { get { return "{23D210D8-5F30-4ad3-AD30-51656DCCBAA4}"; } }

        /// <summary>
        /// Keys in the property list. Execute, ShowDialog and GetDetails each read or write through
        /// these constants, so changing a value means existing lists no longer match.
        /// </summary>
        public const string DestinationTypeProprty = "destination";
        public const string ActionProperty = "action";
        public const string ThirdArgumentProperty = "third";
        public const string ImmidiateProperty = "immidiate";
        public const string ContentContext = "context";
        /// <summary>
        /// These keys are only used inside this class. SystemPageSetName is written only for the
        /// display/system combination.
        /// </summary>
        private const string PopupOnTop = "popupOnTop";
        private const string RunScriptOnClose = "RunScriptOnClose";
        private const string SystemPageSetName = "SystemPageSetName";

        /// <summary>
        /// Third-argument value that, with a display "back" action and no display history, makes
        /// Execute post WM_CLOSE to the application window. GetDetails also shows a different label
        /// for it.
        /// </summary>
        public const string BackShutdownOption = "OrShutDown";

        #endregion Constants and Fields

        #region Constructors

        /// <summary>
        /// Name, description, group and sub-group all come from the plugin's resources.
        /// </summary>
        public GoToCommand()
            : base(CommandID, Properties.MiscResources.DisplaysNavigationCommandName,
                Properties.MiscResources.DisplaysNavigationCommandDescription,
                Properties.MiscResources.MiscelaneousGroupName, Properties.MiscResources.SubNavigation)
        {
            // Marks the command as having an editor. ShowDialog below is that editor.
            this.HasDialog = true;
            this.Level = 1;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Each setting is read with a default, then the method dispatches by destination and then
        /// by action. Combinations that no branch handles, such as page with show, fall through and
        /// do nothing.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            // The default "0" parses through int.TryParse to 0, which is none. A list with no
            // destination therefore matches no case and does nothing.
            DestinationType destinationType = ParseDestinationType(GetPropertyValue<string>(properties, DestinationTypeProprty, "0"));
            Action action = ParseAction(GetPropertyValue<string>(properties, ActionProperty, "0"));
            bool immidiate = GetPropertyValue<bool>(properties, ImmidiateProperty, false);
            bool popupOnTop = GetPropertyValue<bool>(properties, PopupOnTop, false);
            bool runScript = GetPropertyValue<bool>(properties, RunScriptOnClose, false);
            // The meaning depends on destination and action: a page name, a display path, a
            // standard display name or number, a popup name, or BackShutdownOption.
            string thirdArgumentValue = GetPropertyValue<string>(properties, ThirdArgumentProperty, null);
            string contextName = GetPropertyValue<string>(properties, ContentContext, string.Empty);

            // Built over the current display's pages on every call. Only the previous, next, first
            // and last branches use it.
            PageCollectionHandler collectionHandler = new PageCollectionHandler(this.Document.DisplayDocument.Display.Pages);
            switch (destinationType)
            {
                case DestinationType.page:
                    switch (action)
                    {
                        case Action.certain:
                            // The immediate flag selects the Temp variant of the page navigation
                            // call.
                            if (immidiate)
                            {
                                this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoToPageTemp(thirdArgumentValue);
                            }
                            else
                            {
                                this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoToPage(thirdArgumentValue);
                            }

                            break;

                        case Action.back:
                            this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoBack();
                            break;

                        case Action.forward:
                            this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoForward();
                            break;

                        // Previous, next, first and last compute a page name from the current
                        // display's page collection. They then navigate by name, the same way as a
                        // certain page.
                        case Action.previous:
                            this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoToPage(collectionHandler.PreviousPageName());
                            break;

                        case Action.next:
                            this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoToPage(collectionHandler.NextPageName());
                            break;

                        case Action.first:
                            this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoToPage(collectionHandler.FirstPageName());
                            break;

                        case Action.last:
                            this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoToPage(collectionHandler.LastPageName());
                            break;
                    }

                    break;

                case DestinationType.display:
                    switch (action)
                    {
                        case Action.certain:
                            // Expands a "$Specials$" value written by ShowDialog. Everything after
                            // the last backslash is appended directly to SpecialDisplaysPath, e.g.
                            // "$Specials$\Menu.x" becomes specialsPath + "Menu.x". With no
                            // backslash, LastIndexOf returns -1 and Substring(0) keeps the whole
                            // string.
                            if (thirdArgumentValue != null && thirdArgumentValue.Contains("$Specials$"))
                            {
                                string specialsPath = this.Document.DisplayDocument.Application.ApplicationPaths.SpecialDisplaysPath;
                                int fileNameIndex = thirdArgumentValue.LastIndexOf("\\");
                                string fileName = thirdArgumentValue.Substring(fileNameIndex + 1);
                                thirdArgumentValue = specialsPath + fileName;
                            }
                            this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoToDisplay(thirdArgumentValue);

                            break;

                        case Action.standard:
                            // An unknown or missing value parses to none, which matches no case
                            // below, so nothing happens.
                            StandardDisplay standard = ParseStandardDisplay(thirdArgumentValue);
                            switch (standard)
                            {
                                // The four favourite kinds are resolved through the active user's
                                // favourite options in OpenFavoritePageSet.
                                case StandardDisplay.board:
                                case StandardDisplay.email:
                                case StandardDisplay.keyboard:
                                case StandardDisplay.sms:
                                    this.OpenFavoritePageSet(standard);
                                    break;

                                case StandardDisplay.home:
                                    // Home uses the context name stored with the command, not the
                                    // one currently active.
                                    this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoHomeByContentContext(contextName);
                                    break;

                                // These fixed displays go through GoToDisply, which skips an empty
                                // path.
                                case StandardDisplay.WelcomePage:
                                    string welcomePageFileName = this.Document.DisplayDocument.Application.ApplicationPaths.WelcomeDisplayFile;
                                    this.GoToDisply(welcomePageFileName);
                                    break;

                                case StandardDisplay.ViewReadyMades:
                                    string storePathFileName = this.Document.DisplayDocument.Application.ApplicationPaths.ViewReadyMadePageSetsPath;
                                    this.GoToDisply(storePathFileName);
                                    break;

                                case StandardDisplay.SetupWizard:
                                    string setupWizardFileName = this.Document.DisplayDocument.Application.ApplicationPaths.SetupWizardPath;
                                    this.GoToDisply(setupWizardFileName);
                                    break;

                                case StandardDisplay.ChangeUser:
                                    string selectUserFileName = this.Document.DisplayDocument.Application.ApplicationPaths.SelectUserDisplay;
                                    this.GoToDisply(selectUserFileName);
                                    break;

                                // Follows the user's startup option: the welcome display, or
                                // GoHome for the default display. Any other option value leaves
                                // the current display unchanged.
                                case StandardDisplay.StartupPage:
                                    if (this.Document.DisplayDocument.Application.ActiveUser.UserOptions.GeneralOptions.StartupDisplay == StartupDisplay.sdWelcomePage)
                                    {
                                        string StartupPageFileName = this.Document.DisplayDocument.Application.ApplicationPaths.WelcomeDisplayFile;
                                        this.GoToDisply(StartupPageFileName);
                                    }
                                    else if (this.Document.DisplayDocument.Application.ActiveUser.UserOptions.GeneralOptions.StartupDisplay == StartupDisplay.sdDefaultDisplay)
                                    {
                                        this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoHome();
                                    }

                                    break;
                            }
                            break;

                        // Goes back in display history when possible. Only when there is no
                        // history does the third argument matter: if it equals BackShutdownOption,
                        // the application window is asked to close.
                        case Action.back:
                            if (this.Document.DisplayDocument.Application.Tools.NavigationHandler.CanGoBackDisplay())
                            {
                                this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoBackDisplay();
                            }
                            else
                            {
                                if (thirdArgumentValue != null && thirdArgumentValue.Equals(BackShutdownOption))
                                {
                                    // PostMessage queues WM_CLOSE and returns without waiting. The
                                    // window handle, held as a number, is wrapped in an IntPtr
                                    // first.
                                    User.PostMessage(new IntPtr(this.Document.DisplayDocument.Application.Tools.Window.hWnd), (int)User.DialogMessages.WM_CLOSE, 0, 0);
                                }
                            }

                            break;

                        // Unlike back, forward has no fallback when there is no display history.
                        case Action.forward:
                            {
                                if (this.Document.DisplayDocument.Application.Tools.NavigationHandler.CanGoForwardDisplay())
                                {
                                    this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoForwardDisplay();
                                }
                                break;
                            }
                        // Looks up a system page set by the name stored under SystemPageSetName,
                        // not by the third argument.
                        case Action.system:
                            {
                                this.GoToSystemPageSet(properties);
                            }
                            break;
                    }
                    break;
                case DestinationType.popup:
                    switch (action)
                    {
                        case Action.show:
                            {
                                // When popupOnTop is false, the popup APIs are used and runScript
                                // is passed along. When it is true, the name is opened like an
                                // ordinary page and runScript is not used. In both cases the
                                // immediate flag selects the Temp variant.
                                if (!popupOnTop)
                                {
                                    if (!immidiate)
                                    {
                                        this.Document.DisplayDocument.Application.Tools.NavigationHandler.OpenPopupPage2(thirdArgumentValue, runScript);
                                    }
                                    else
                                    {
                                        this.Document.DisplayDocument.Application.Tools.NavigationHandler.OpenPopupPageTemp2(thirdArgumentValue, runScript);
                                    }
                                }
                                else
                                {
                                    if (!immidiate)
                                    {
                                        this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoToPage(thirdArgumentValue);
                                    }
                                    else
                                    {
                                        this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoToPageTemp(thirdArgumentValue);
                                    }
                                }

                                break;
                            }
                        // Closing a popup needs no name, so the third argument is not read.
                        case Action.close:
                            {
                                this.Document.DisplayDocument.Application.Tools.NavigationHandler.ClosePopup();
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Reads the stored page set name, which is "" when absent, and then searches for it.
        /// </summary>
        private void GoToSystemPageSet(List<IProperty> properties)
        {
            string pageSetName = this.GetSystemPageSetName(properties);
            this.GoToSystemPageSet(pageSetName);
        }

        /// <summary>
        /// Scans every bundle in collection order and, within each, its system page sets in order.
        /// The first exact match by string equality navigates to that set's path and returns. If
        /// nothing matches, nothing happens.
        /// </summary>
        private void GoToSystemPageSet(string pageSetName)
        {
            ContentBundleCollection bundles = this.Document.DisplayDocument.Application.Tools.ContentBundleCollection;
            for (int iBundle = 0; iBundle < bundles.Count; iBundle++)
            {
                ContentBundle bundle = bundles.GetAt(iBundle);
                for (int iSet = 0; iSet < bundle.SystemPageSetCount; iSet++)
                {
                    SystemPageSet pageSet = bundle.GetSystemPageSetAt(iSet);
                    if (pageSet.Name == pageSetName)
                    {
                        this.GoToDisply(pageSet.Path);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Only string.Empty is filtered out. A null path compares unequal to string.Empty and is
        /// passed on to GoToDisplay.
        /// </summary>
        private void GoToDisply(string path)
        {
            if (path != string.Empty)
            {
                this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoToDisplay(path);
            }
        }

        /// <summary>
        /// Picks the active user's favourite display for the given kind. Kinds other than board,
        /// email, keyboard and sms leave display empty, so nothing happens.
        /// </summary>
        private void OpenFavoritePageSet(StandardDisplay stdDisplay)
        {
            string display = string.Empty;
            switch (stdDisplay)
            {
                case StandardDisplay.board:
                    display = this.Document.DisplayDocument.Application.ActiveUser.UserOptions.FavoriteOptions.CommunicationBoard;
                    break;

                case StandardDisplay.email:
                    display = this.Document.DisplayDocument.Application.ActiveUser.UserOptions.FavoriteOptions.Email;
                    break;

                case StandardDisplay.keyboard:
                    display = this.Document.DisplayDocument.Application.ActiveUser.UserOptions.FavoriteOptions.Keyboard;
                    break;

                case StandardDisplay.sms:
                    display = this.Document.DisplayDocument.Application.ActiveUser.UserOptions.FavoriteOptions.TextMessaging;
                    break;
            }
            if (!String.IsNullOrEmpty(display))
            {
                bool navigate = true;
                SelectedDisplaysCollection selDisplays = this.Document.DisplayDocument.Application.ActiveUser.UserOptions.SelectedDisplaysCollection;

                // A negative index means the display is not in the selected-displays list, so the
                // existence check and the question are skipped and navigation goes ahead.
                int index = selDisplays.GetIndex(display);
                // The question is asked only when the favourite is found in the list and no
                // longer exists. If the user answers Yes, the entry is removed and nothing
                // is opened. If the user answers No, or the check does not apply, the code still
                // tries to go to the stored display.
                if (index >= 0 && (!selDisplays.ExistsAt(index)) && CommunicatorMessageBox.Show(this.Plugin.Name, Properties.MiscResources.QuestionRemoveUnavailableSelectedPageset, VsMsgBoxType.MB_YESNO, VsMsgBoxIcon.MB_ICONQUESTION) == VsMsgBoxResult.MB_YES)
                {
                    // remove the favorite button assignment and the selected display
                    selDisplays.Remove(index);
                    // The same display may be assigned to several favourite kinds, so every slot
                    // that equals it is cleared. The comparison ignores case: if board and
                    // keyboard both hold "X" and "x", both are cleared.
                    var userOptions = this.Document.DisplayDocument.Application.ActiveUser.UserOptions;
                    var favoriteOptions = userOptions.FavoriteOptions;
                    if (string.Compare(favoriteOptions.CommunicationBoard, display, true) == 0)
                        favoriteOptions.CommunicationBoard = "";
                    if (string.Compare(favoriteOptions.Keyboard, display, true) == 0)
                        favoriteOptions.Keyboard = "";
                    if (string.Compare(favoriteOptions.Email, display, true) == 0)
                        favoriteOptions.Email = "";
                    if (string.Compare(favoriteOptions.TextMessaging, display, true) == 0)
                        favoriteOptions.TextMessaging = "";
                    // Refreshes the buttons of three fixed button types so they reflect the
                    // cleared favourites. The third identifier is used exactly as written.
                    var buttonType = this.Document.DisplayDocument.Application.Tools.ButtonTypeHandler;
                    buttonType.UpdateButtonsByType("{C375C8F9-5E09-4bb8-970E-0FB92DAAA2B0}");
                    buttonType.UpdateButtonsByType("{8F5185D5-BFFE-42f8-B6B5-DEC0B37BB62A}");
                    buttonType.UpdateButtonsByType("{1EC3E720-A8AF-4391-AF50-EB696018700E}`");

                    // Stops the navigation below from opening the display that was just removed.
                    navigate = false;
                }
                if (navigate)
                {
                    this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoToDisplay(display);
                }
            }
        }

        /// <summary>
        /// Opens the dialog prefilled from the current properties. On OK, it clears the list and
        /// rebuilds it from the dialog's NavigationDescription, returning true. It returns false on
        /// cancel, or when a combination that needs a third argument has none. Returning false
        /// after the Clear leaves the list emptied.
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties)
        {
            // Unlike Execute, the default here is string.Empty. TryParse fails on it, so it still
            // parses to none.
            DestinationType destinationType = ParseDestinationType(GetPropertyValue<string>(properties, DestinationTypeProprty, string.Empty));
            Action action = ParseAction(GetPropertyValue<string>(properties, ActionProperty, "0"));
            bool immidiate = GetPropertyValue<bool>(properties, ImmidiateProperty, false);
            bool popupOnTop = GetPropertyValue<bool>(properties, PopupOnTop, false);
            string thirdArgument = GetPropertyValue<string>(properties, ThirdArgumentProperty, null);
            bool runScriptOnClose = GetPropertyValue<bool>(properties, RunScriptOnClose, false);
            string contextName = GetPropertyValue<string>(properties, ContentContext, string.Empty);
            string systemPageSetName = GetPropertyValue<string>(properties, SystemPageSetName, "");

            GoToDialog goToDialog = new GoToDialog(action, destinationType, thirdArgument, immidiate, this.Document.DisplayDocument, popupOnTop, runScriptOnClose, contextName, systemPageSetName);

            goToDialog.DialogText = this.Name;
            if (goToDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Clearing first ensures keys from a previous configuration, such as
                // SystemPageSetName, do not remain alongside the new ones.
                properties.Clear();

                NavigationDescription retNavigateTo = goToDialog.NavigateTo;
                destinationType = retNavigateTo.destination;
                action = retNavigateTo.action;
                immidiate = retNavigateTo.immidiate;
                thirdArgument = retNavigateTo.thirdParameter;
                popupOnTop = retNavigateTo.popupOnTop;
                contextName = retNavigateTo.contextName;

                switch (destinationType)
                {
                    case DestinationType.page:

                        switch (action)
                        {
                            case Action.certain:
                                // A certain page needs a non-empty page name, otherwise the edit
                                // is rejected.
                                if (thirdArgument != null && !thirdArgument.Equals(string.Empty))
                                {
                                    properties.Add(new PropertyClass(ThirdArgumentProperty, thirdArgument));
                                }
                                else
                                {
                                    return false;
                                }

                                break;
                            // For back, the third argument is optional and kept only when
                            // non-empty, e.g. BackShutdownOption.
                            case Action.back:
                                if (thirdArgument != null && !thirdArgument.Equals(string.Empty))
                                {
                                    properties.Add(new PropertyClass(ThirdArgumentProperty, thirdArgument));
                                }
                                break;
                        }

                        break;
                    case DestinationType.display:
                        switch (action)
                        {
                            case Action.certain:
                                if (thirdArgument != null)
                                {
                                    if (thirdArgument.Equals(string.Empty))
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        // Reverses Execute's expansion. A path inside the specials
                                        // folder is stored as "$Specials$\" plus its file name,
                                        // e.g. "...\Page Sets\System\Specials\Menu.x" becomes
                                        // "$Specials$\Menu.x". The stored value then does not
                                        // carry the full folder.
                                        if (thirdArgument.Contains("Page Sets\\System\\Specials"))
                                        {
                                            int fileNameIndex = thirdArgument.LastIndexOf("\\");
                                            string fileName = thirdArgument.Substring(fileNameIndex + 1);
                                            thirdArgument = "$Specials$\\" + fileName;
                                        }
                                        properties.Add(new PropertyClass(ThirdArgumentProperty, thirdArgument));
                                    }
                                }
                                else
                                {
                                    return false;
                                }

                                break;

                            // A standard display needs a non-empty name or number.
                            case Action.standard:
                                if (thirdArgument != null)
                                {
                                    if (thirdArgument.Equals(string.Empty))
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        properties.Add(new PropertyClass(ThirdArgumentProperty, thirdArgument));
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                                break;
                            case Action.back:
                                if (thirdArgument != null && !thirdArgument.Equals(string.Empty))
                                {
                                    properties.Add(new PropertyClass(ThirdArgumentProperty, thirdArgument));
                                }
                                break;
                            // The system page set name comes from the dialog's systemPageSetName,
                            // not from thirdArgument.
                            case Action.system:
                                properties.Add(new PropertyClass(SystemPageSetName, retNavigateTo.systemPageSetName));
                                break;

                        }

                        break;
                    case DestinationType.popup:
                        switch (action)
                        {
                            // Show needs a non-empty popup name. Close takes no argument, so it
                            // has no branch here.
                            case Action.show:
                                if (thirdArgument != null)
                                {
                                    if (thirdArgument.Equals(string.Empty))
                                    {
                                        return false;
                                    }
                                    else
                                    {
                                        properties.Add(new PropertyClass(ThirdArgumentProperty, thirdArgument));
                                    }
                                }
                                else
                                {
                                    return false;
                                }

                                break;
                        }
                        break;
                }
                // These keys are written for every accepted configuration. Destination and action
                // are stored as integers, e.g. display/back becomes "2" and "2", and the flags are
                // stored as bool.ToString text.
                properties.Add(new PropertyClass(DestinationTypeProprty, ((int)destinationType).ToString()));
                properties.Add(new PropertyClass(ActionProperty, ((int)action).ToString()));
                properties.Add(new PropertyClass(ImmidiateProperty, immidiate.ToString()));
                properties.Add(new PropertyClass(PopupOnTop, popupOnTop.ToString()));
                // The run-script flag is taken from the dialog's own property, not from the
                // returned NavigationDescription.
                properties.Add(new PropertyClass(RunScriptOnClose, goToDialog.RunScriptOnClose.ToString()));
                properties.Add(new PropertyClass(ContentContext, contextName));

                // Ensures an entry with the chosen context name exists in the active user's
                // context collection, adding it if absent.
                this.Document.DisplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection.GetOrAddByName(contextName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the summary text. Certain and show show the third argument itself. Standard shows
        /// the display's name, plus the context for a non-default home. System shows the page set
        /// name. Every other action shows a resource label followed by a destination word. An
        /// immediate flag adds a suffix in all cases.
        /// </summary>
        public override string GetDetails(List<IProperty> properties)
        {
            string resText = string.Empty;

            string selectedNavigationContext = this.GetPropertyValue<string>(properties, ContentContext, string.Empty);
            // "error" is what certain or show displays when the third argument is missing.
            string thirdArg = this.GetPropertyValue<string>(properties, ThirdArgumentProperty, "error");

            // resText starts empty, so this just assigns the stored action text. The default is
            // the name "none", which ParseAction matches by name.
            resText += this.GetPropertyValue<string>(properties, ActionProperty, GoToCommand.Action.none.ToString());
            var action = ParseAction(resText);
            switch (action)
            {
                case Action.certain:
                case Action.show:
                    resText = thirdArg;
                    break;
                case Action.standard:
                    // Example: third "1" parses to home. If the context is "Work" and not the
                    // default name, the text becomes the home label + ": Work".
                    resText = StdLinkStringConverter.StdDispToStr(ParseStandardDisplay(thirdArg));
                    var isItDefaultContextName = this.Document.DisplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection.IsNameDefault(selectedNavigationContext);
                    if (ParseStandardDisplay(thirdArg) == StandardDisplay.home && !isItDefaultContextName)
                    {
                        resText = resText + ": " + selectedNavigationContext;
                    }
                    break;
                case Action.system:
                    resText = this.GetSystemPageSetName(properties);
                    break;
                // Each label ends with a space so a destination word can follow, e.g. display back
                // gives Back + " " + ToPreviousPageSet. An action with no label here, such as
                // none, leaves resText holding the raw stored action value, e.g. "0".
                default:
                    {
                        switch (action)
                        {
                            case Action.back:
                                if (thirdArg != null && thirdArg.Equals(BackShutdownOption))
                                {
                                    resText = Properties.MiscResources.BackOrCloseCommunicator + " ";
                                }
                                else
                                {
                                    resText = Properties.MiscResources.Back + " ";
                                }

                                break;
                            case Action.forward:
                                resText = Properties.MiscResources.Forward + " ";
                                break;
                            case Action.previous:
                                resText = Properties.MiscResources.Previous + " ";
                                break;
                            case Action.next:
                                resText = Properties.MiscResources.Next + " ";
                                break;
                            case Action.first:
                                resText = Properties.MiscResources.First + " ";
                                break;
                            case Action.last:
                                resText = Properties.MiscResources.Last + " ";
                                break;
                            case Action.close:
                                resText = Properties.MiscResources.Close + " ";
                                break;
                        }

                        // The default "error" is neither a name nor a number, so it parses to none
                        // and no destination word is added.
                        string doestinationValue = this.GetPropertyValue<string>(properties, DestinationTypeProprty, "error");
                        DestinationType doestinationType = ParseDestinationType(doestinationValue);
                        switch (doestinationType)
                        {
                            case DestinationType.none:
                                {
                                    break;
                                }
                            // For pages, back gets the "to previous page" wording. Next, previous,
                            // forward, last and first each get the Page word, e.g. next becomes
                            // Next + " " + Page.
                            case DestinationType.page:
                                {
                                    if (action == Action.back)
                                    {
                                        resText += Properties.MiscResources.ToPreviousPage;
                                    }
                                    else if (action == Action.next)
                                    {
                                        resText += Properties.MiscResources.Page;
                                    }
                                    else if (action == Action.previous)
                                    {
                                        resText += Properties.MiscResources.Page;
                                    }
                                    else if (action == Action.forward)
                                    {
                                        resText += Properties.MiscResources.Page;
                                    }
                                    else if (action == Action.last)
                                    {
                                        resText += Properties.MiscResources.Page;
                                    }
                                    else if (action == Action.first)
                                    {
                                        resText += Properties.MiscResources.Page;
                                    }
                                    break;
                                }
                            // For displays, only back and forward add a destination word.
                            case DestinationType.display:
                                {
                                    if (action == Action.back)
                                    {
                                        resText += Properties.MiscResources.ToPreviousPageSet;
                                    }
                                    else if (action == Action.forward)
                                    {
                                        resText += Properties.MiscResources.PageSet;
                                    }
                                    break;
                                }
                            // For popups, only close adds a word. Show is handled above and
                            // returns the popup name.
                            case DestinationType.popup:
                                {
                                    if (action == Action.close)
                                    {
                                        resText += Properties.MiscResources.Popup;
                                    }
                                    break;
                                }
                        }
                    }
                    break;
            }
            // The immediate suffix is added after a space, whatever branch produced the text.
            if (this.GetPropertyValue<bool>(properties, ImmidiateProperty, false))
            {
                resText = resText + " " + Properties.MiscResources.Immidiate;
            }
            return resText;
        }

        /// <summary>
        /// Returns "" when the key is absent. Both the system-set search and GetDetails use this.
        /// </summary>
        private string GetSystemPageSetName(List<IProperty> properties)
        {
            return this.GetPropertyValue<string>(properties, SystemPageSetName, "");
        }

        /// <summary>
        /// Tries an exact lower-case name first, then an integer, then falls back to none. The
        /// integer is cast without a range check: "7" gives an undeclared value that matches no
        /// case in the switches that use it.
        /// </summary>
        private static DestinationType ParseDestinationType(string old)
        {
            switch (old)
            {
                case "page":
                    return DestinationType.page;
                case "display":
                    return DestinationType.display;
                case "popup":
                    return DestinationType.popup;
                case "none":
                    return DestinationType.none;
            }

            int result = 0;
            if (int.TryParse(old, out result))
            {
                return (DestinationType)result;
            }
            else
            {
                return DestinationType.none;
            }
        }

        /// <summary>
        /// Same scheme as ParseDestinationType. Names are case-sensitive, so "Back" fails both the
        /// name match and TryParse and becomes none.
        /// </summary>
        private static Action ParseAction(string old)
        {
            switch (old)
            {
                case "none":
                    return Action.none;
                case "certain":
                    return Action.certain;
                case "back":
                    return Action.back;
                case "forward":
                    return Action.forward;
                case "previous":
                    return Action.previous;
                case "next":
                    return Action.next;
                case "first":
                    return Action.first;
                case "last":
                    return Action.last;
                case "standard":
                    return Action.standard;
                case "show":
                    return Action.show;
                case "close":
                    return Action.close;
                case "system":
                    return Action.system;
            }

            int result = 0;
            if (int.TryParse(old, out result))
            {
                return (Action)result;
            }

            return Action.none;
        }

        /// <summary>
        /// Names are matched only for none through sms. Later members are reached by number, e.g.
        /// "6" gives WelcomePage while "WelcomePage" gives none.
        /// </summary>
        public static StandardDisplay ParseStandardDisplay(string old)
        {
            switch (old)
            {
                case "none":
                    return StandardDisplay.none;
                case "home":
                    return StandardDisplay.home;
                case "board":
                    return StandardDisplay.board;
                case "email":
                    return StandardDisplay.email;
                case "keyboard":
                    return StandardDisplay.keyboard;
                case "sms":
                    return StandardDisplay.sms;
            }

            int result = 0;
            if (int.TryParse(old, out result))
            {
                return (StandardDisplay)result;
            }

            return StandardDisplay.none;
        }

        #endregion Methods
    }
}
