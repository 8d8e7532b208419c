/*
 * Adds Japanese IME support to the host communicator. The constructor registers the commands,
 * button types and properties, and gives each one this instance as its plugin and document.
 * SetDisplayDocument then loads the Japanese keyboard helper and fetches the host's IME and
 * button-type handlers; the key-label methods, UpdateButtons and most Notify cases need these.
 * Keyboard button types ask the Get...KeyAt methods for key labels, and each label is picked from
 * the keyboard mode, the selected page, and the IME's on state and input mode. Notify handles host
 * events: it opens or closes the candidate popup, rewinds the scroll helper, refreshes button
 * groups and clears the Changed... maps. Login points Settings at a per-user IME folder, and
 * ChangeToSelectedColor derives highlight colours.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using System.Windows.Forms;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.ImePlugin.Actions;
using LanriNia.Communicator.ImePlugin.Dialogs;
using LanriNia.Communicator.ImePlugin.PluginProperties;
using LanriNia.Communicator.ImePlugin.ButtonTypes;
using System.IO;
using LanriNia.Communicator.Utilities;
using System.Drawing;

namespace LanriNia.Communicator.ImePlugin
{
    public class ImePlugin : PluginClass
    {
        /// <summary>
        /// Popup name passed to OpenGlobalPopup with true for the built-in candidate popup. It is
        /// also the fallback when the custom popup file is missing.
        /// </summary>
        private const string ImeCandidatePopupName = "ImeCandidates.cdd";
        /// <summary>
        /// Key of the per-page plugin property that holds a popup page id. Notify reads it on the
        /// active page to decide whether to open that page instead of a global popup.
        /// </summary>
        private const string CandidateListPopupPagePropertyID = "{2B5A797B-C2A9-4a31-AC24-A43FD5309F3A}";

        /// <summary>
        /// Host notification codes matched in Notify. Any code not listed here falls through the
        /// switch and is ignored.
        /// </summary>
        private const int NotifyDeviceRemoved = 2;
        private const int NotifyUserLogin = 3;
        private const int NotifySwitchProject = 7;
        private const int NotifyConvertMode = 19;
        private const int NotifyMatrixChangedSelection = 37;
        private const int NotifyIdleMode = 38;
        private const int NotifyOpenCandidateListPopupRequest = 39;
        private const int NotifyCloseCandidateListRequest = 40;
        private const int NotifyIMEOn = 43;
        private const int NotifyIMEOff = 44;
        private const int NotifyImeConvertType = 45;

        /// <summary>
        /// Tracks the open candidate popup. It is 0 when none is recorded, -2 when a popup page was
        /// opened with OpenPopupPage (closing must then use ClosePopup), and otherwise the id
        /// returned by OpenGlobalPopup.
        /// </summary>
        private int _candidatePopupId;
        private JapaneseKeyboardHelper _keyboardHelper;
        private KanaKeyBoardMode _keyBoardMode;
        /// <summary>
        /// Mode held before the most recent KeyBoardMode assignment, so SetBackToOldKeyboardMode
        /// can go back exactly one step.
        /// </summary>
        private KanaKeyBoardMode _oldKeyBoardMode;
        private Kana50SelectedPage _kana50SelectedPage;
        private Kana25SelectedPage _kana25SelectedPage;
        private HiraganaLargeSelectedPage _hiraganaLargeSelectedPage;
        private ImeHandler _imeHandler;
        private ButtonTypeHandler _buttonTypeHandler;
        /// <summary>
        /// Created once in the constructor with this plugin and never replaced, so every caller of
        /// ScrollHelper shares the same scroll state.
        /// </summary>
        readonly CandidateListScrollHelper _candidateListScrollHelper;

        private int _selectedBackGroundColor;
        private int _selectedBorderColor;

        /// <summary>
        /// Public maps shared with other parts of the plugin. This class only empties all ten of
        /// them, in DestroyLists, when a device is removed or the project switches.
        /// </summary>
        public Dictionary<int, int> ChangedColorsDigits = new Dictionary<int, int>();
        public Dictionary<int, int> ChangedColorsSigns = new Dictionary<int, int>();
        public Dictionary<int, int> ChangedColorsUpper = new Dictionary<int, int>();
        public Dictionary<int, int> ChangedColorsLower = new Dictionary<int, int>();
        public Dictionary<int, int> ChangedKana50 = new Dictionary<int, int>();
        public Dictionary<int, int> ChangedKana25Page1 = new Dictionary<int, int>();
        public Dictionary<int, int> ChangedKana25Page2 = new Dictionary<int, int>();
        public Dictionary<int, int> ChangedKana25Page3 = new Dictionary<int, int>();
        public Dictionary<int, int> ChangedCapitalSmall = new Dictionary<int, int>();
        public Dictionary<int, int> ChangedRomajiKana = new Dictionary<int, int>();
        /// <summary>
        /// Cleared here on user login and on NotifyConvertMode; setting it to true happens only
        /// through the IsInitialized property.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Both keyboard-mode fields start at Kana, so SetBackToOldKeyboardMode before any mode
        /// change keeps Kana. The IME and button-type handlers stay null until SetDisplayDocument
        /// supplies a document.
        /// </summary>
        public ImePlugin()
        {
            ID = "{429F30F6-474C-4743-B541-A8720C33927A}";
            Name = Resources.ImePluginName;
            Description = Resources.ImePluginDescription;
            ConfigureText = Resources.ImeSettings;
            DefaultVisible = false;
            ShowConfigure = true;
            _keyBoardMode = KanaKeyBoardMode.Kana;
            _oldKeyBoardMode = KanaKeyBoardMode.Kana;
            _kana50SelectedPage = Kana50SelectedPage.Page1;
            _kana25SelectedPage = Kana25SelectedPage.Page1;
            _imeHandler = null;
            _buttonTypeHandler = null;
           
            _candidateListScrollHelper = new CandidateListScrollHelper(this);
            _candidatePopupId = 0;

            // Add 'normal' commands
            Commands.Add(new ConversionAction());
            Commands.Add(new CompleteCompositionStringAction());
            Commands.Add(new CancelCompositionAction());
            Commands.Add(new ImeRightAction());
            Commands.Add(new ToKatakanaAction());
            Commands.Add(new ToHiraganaAction());
            Commands.Add(new ImeOnOffAction());
            Commands.Add(new SetInputModeAction());
            Commands.Add(new OpenImeSettingsDialogAction());
            Commands.Add(new SetConvertionStatusAction());
            Commands.Add(new ScrollCandidateListAction());
            Commands.Add(new SelectCandidateAction());
            Commands.Add(new CloseCandidateListAction());
            Commands.Add(new PressJapaneseKeyBoardKeyAction());
            Commands.Add(new SetKeyBoardModeAction());
            Commands.Add(new SetKana50PageAction());
            Commands.Add(new SetKana25PageAction());
            Commands.Add(new SetHiraganaLargePageAction());
            Commands.Add(new SendImeKeysAction());

            // The typed foreach casts each element, so every command added above must derive from
            // PluginCommandClass<ImePlugin>; any other type throws InvalidCastException at
            // construction.
            foreach (PluginCommandClass<ImePlugin> command in Commands)
            {
                command.Plugin = this;
                command.Document = this;
            }

            //Add button types
            ButtonTypes.Add(new CandidateListButtonType());
            ButtonTypes.Add(new KanaLargePageButtonType());
            ButtonTypes.Add(new KanaLargeKeyboardKeyButtonType());
            ButtonTypes.Add(new Kana50KeyboardKeyButtonType());
            ButtonTypes.Add(new Kana25KeyboardKeyButtonType());
            ButtonTypes.Add(new IsImeOnButtonType());
            ButtonTypes.Add(new SelectedInputModeButtonType());
            ButtonTypes.Add(new SelectedConvertionModeButtonType());
            ButtonTypes.Add(new DigitsButtonType());
            ButtonTypes.Add(new SignsButtonType());
            ButtonTypes.Add(new UpperCaseButtonType());
            ButtonTypes.Add(new LowerCaseButtonType());
            ButtonTypes.Add(new CapitalSmallButtonType());
            ButtonTypes.Add(new Kana50SelectedPageButtonType());
            ButtonTypes.Add(new Kana25SelectedPageButtonType());
            ButtonTypes.Add(new KanaRomajiButtonType());
            ButtonTypes.Add(new ReadingStringButtonType());

            // The same cast rule applies here: each button type must be a
            // PluginButtonTypeClass<ImePlugin> so it can receive this plugin and document.
            foreach (PluginButtonTypeClass<ImePlugin> buttonType in ButtonTypes)
            {
                buttonType.Plugin = this;
                buttonType.Document = this;
            }

            //Add properties
            PluginProperties.Add(new CandidateListSelectedBackgroundColor());
            PluginProperties.Add(new CandidateListSelectedBorderColor());
            PluginProperties.Add(new CandidateListPopupPage());

            //Manually set plugin and document on properties
            foreach (PluginPropertyClass<ImePlugin> property in PluginProperties)
            {
                property.Plugin = this;
                property.Document = this;
            }
        }

        public override string PluginPropertiesText
        {
            get { return Resources.PluginPropertiesText; }
        }

        /// <summary>
        /// With a document, builds the keyboard helper from the installed layout folder and takes
        /// the host's IME and button-type handlers. With null, drops both handlers, so the
        /// key-label methods, UpdateButtons and Notify are usable only while a document is set.
        /// </summary>
        public override void SetDisplayDocument(DisplayDocument displayDocument)
        {
            base.SetDisplayDocument(displayDocument);

            if (displayDocument != null)
            {
                // The file name is appended with no separator, so InstalledKeyboardLayoutFilesPath
                // must already end in a directory separator for ja.dta to resolve inside that
                // folder.
                string keyboardDataFile = DisplayDocument.Application.ApplicationPaths.InstalledKeyboardLayoutFilesPath;
                keyboardDataFile += @"ja.dta";

                _keyboardHelper = new JapaneseKeyboardHelper(keyboardDataFile);
                _imeHandler = displayDocument.Application.Tools.ImeHandler;
                _buttonTypeHandler = displayDocument.Application.Tools.ButtonTypeHandler;

                // The configure entry is only ever turned off here, never back on, so a
                // non-Japanese program language hides it until a new plugin instance is created.
                if (DisplayDocument.Application.ProgramLanguage != Language.Japanese)
                {
                    ShowConfigure = false;
                }
            }
            else
            {
                _imeHandler = null;
                _buttonTypeHandler = null;
            }
        }

        /// <summary>
        /// Does nothing without a document. Otherwise it ends any composition still in progress, so
        /// half-entered text is not left pending when the user changes.
        /// </summary>
        public override void PrepareSwitchUser()
        {
            if (DisplayDocument != null)
            {
                //Terminate composition before switching
                if (_imeHandler.IsInComposition())
                {
                    _imeHandler.TerminateComposition();
                }
            }
        }

        /// <summary>
        /// Uses _buttonTypeHandler directly, so it must only be called after SetDisplayDocument has
        /// received a non-null document.
        /// </summary>
        public void UpdateButtons(string buttonTypeId)
        {
            _buttonTypeHandler.UpdateButtonsByType(buttonTypeId);
        }

        public int SelectedBackGroundColor
        {
            get { return _selectedBackGroundColor; }
            set { _selectedBackGroundColor = value; }
        }

        public int SelectedBorderColor
        {
            get { return _selectedBorderColor; }
            set { _selectedBorderColor = value; }
        }

        public bool IsInitialized
        {
            get { return _isInitialized; }
            set { _isInitialized = value; }
        }

        public ImeHandler ImeHandler
        {
            get { return _imeHandler; }
        }

        /// <summary>
        /// The setter copies the current mode into _oldKeyBoardMode before replacing it. Assigning
        /// the same mode twice therefore makes old equal current, and SetBackToOldKeyboardMode then
        /// changes nothing.
        /// </summary>
        public KanaKeyBoardMode KeyBoardMode
        {
            get { return _keyBoardMode; }
            set
            {
                _oldKeyBoardMode = _keyBoardMode;
                _keyBoardMode = value;  
            }
        }

        public CandidateListScrollHelper ScrollHelper 
        {
            get { return _candidateListScrollHelper; }
        }

        public Kana50SelectedPage Kana50SelectedPage
        {
            get { return _kana50SelectedPage; }
            set { _kana50SelectedPage = value; }
        }

        public Kana25SelectedPage Kana25SelectedPage
        {
            get { return _kana25SelectedPage; }
            set { _kana25SelectedPage = value; }
        }

        public HiraganaLargeSelectedPage HiraganaLargeSelectedPage
        {
            get { return _hiraganaLargeSelectedPage; }
            set { _hiraganaLargeSelectedPage = value; }
        }

        /// <summary>
        /// Restores one step only and leaves _oldKeyBoardMode as it is, so calling it twice in a
        /// row gives the same mode both times.
        /// </summary>
        public void SetBackToOldKeyboardMode()
        {
            _keyBoardMode = _oldKeyBoardMode;
        }

        /// <summary>
        /// Top-row label. Hiragana is used only when the keyboard mode is Kana, the IME is on and
        /// the input mode is 0. Every other combination falls back to the QWERTY top level; for
        /// example, Kana mode with the IME off gives GetQwertyTopLevel(index).
        /// </summary>
        public string GetKanaLargePageNameAt(int index)
        {
            //Get input mode 
            bool isImeOn = _imeHandler.GetIsImeOn();
            int inputMode = _imeHandler.GetImputMode();

            if (KeyBoardMode == KanaKeyBoardMode.Kana && isImeOn && inputMode == 0)
            {
                return JapaneseKeyboardHelper.GetHiraganaTopLevelKeyAt(index);
            }

            return JapaneseKeyboardHelper.GetQwertyTopLevel(index);
        }

        /// <summary>
        /// Large keyboard label. Kana mode shows hiragana for the selected large page only with the
        /// IME on and input mode 0, and otherwise shows that page's letters. Both QWERTY modes use
        /// the same letter lookup, Number uses level 1 numbers, and SpecialChar uses the IME table
        /// whenever the IME is on, whatever the input mode.
        /// </summary>
        public string GetKanaBigKeyBoardKeyAt(int index)
        {
            //Get input mode 
            bool isImeOn = _imeHandler.GetIsImeOn();
            int inputMode = _imeHandler.GetImputMode();

            switch (KeyBoardMode)
            {
                case KanaKeyBoardMode.Kana:
                    if (isImeOn && inputMode == 0)
                    {
                        return GetHiraganaFromLevel(index);
                    }

                    return GetLetterFromLevel(index);

                case KanaKeyBoardMode.Number:
                     return _keyboardHelper.GetNumbersLevel1(index);

                case KanaKeyBoardMode.QwertyCapital:
                    return GetLetterFromLevel(index);

                case KanaKeyBoardMode.QwertySmall:
                    return GetLetterFromLevel(index);

                case KanaKeyBoardMode.SpecialChar:
                {   
                    if (isImeOn)
                    {
                        return _keyboardHelper.GetSpecialCharsLargeIme(index);
                    }

                    return JapaneseKeyboardHelper.GetSpecialCharsLevel1(index);
                }
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps the selected large page to a QWERTY level: Page1 to Page4 go to levels 1 to 4, and
        /// Page6 to Page9 go to levels 5 to 8. Pages without a branch, such as Page5 and Page10,
        /// get an empty string.
        /// </summary>
        private string GetLetterFromLevel(int index)
        {
            if (_hiraganaLargeSelectedPage == HiraganaLargeSelectedPage.Page1)
            {
                return JapaneseKeyboardHelper.GetQwertyLevel1(index);
            }

            if (_hiraganaLargeSelectedPage == HiraganaLargeSelectedPage.Page2)
            {
                return JapaneseKeyboardHelper.GetQwertyLevel2(index);
            }

            if (_hiraganaLargeSelectedPage == HiraganaLargeSelectedPage.Page3)
            {
                return JapaneseKeyboardHelper.GetQwertyLevel3(index);
            }

            if (_hiraganaLargeSelectedPage == HiraganaLargeSelectedPage.Page4)
            {
                return JapaneseKeyboardHelper.GetQwertyLevel4(index);
            }

            if (_hiraganaLargeSelectedPage == HiraganaLargeSelectedPage.Page6)
            {
                return JapaneseKeyboardHelper.GetQwertyLevel5(index);
            }

            if (_hiraganaLargeSelectedPage == HiraganaLargeSelectedPage.Page7)
            {
                return JapaneseKeyboardHelper.GetQwertyLevel6(index);
            }

            if (_hiraganaLargeSelectedPage == HiraganaLargeSelectedPage.Page8)
            {
                return JapaneseKeyboardHelper.GetQwertyLevel7(index);
            }
            if (_hiraganaLargeSelectedPage == HiraganaLargeSelectedPage.Page9)
            {
                return JapaneseKeyboardHelper.GetQwertyLevel8(index);
            }

            return string.Empty;
        }

        /// <summary>
        /// Page n reads hiragana level n-1 for Page1 through Page10; for example, Page3 calls
        /// GetHiraganaLevel2KeyAt. Any unlisted page value gives an empty label.
        /// </summary>
        private string GetHiraganaFromLevel(int index)
        {
            switch (_hiraganaLargeSelectedPage)
            {
                case HiraganaLargeSelectedPage.Page1:
                    return _keyboardHelper.GetHiraganaLevel0KeyAt(index);

                case HiraganaLargeSelectedPage.Page2:
                    return _keyboardHelper.GetHiraganaLevel1KeyAt(index);

                case HiraganaLargeSelectedPage.Page3:
                    return _keyboardHelper.GetHiraganaLevel2KeyAt(index);

                case HiraganaLargeSelectedPage.Page4:
                    return _keyboardHelper.GetHiraganaLevel3KeyAt(index);

                case HiraganaLargeSelectedPage.Page5:
                    return _keyboardHelper.GetHiraganaLevel4KeyAt(index);

                case HiraganaLargeSelectedPage.Page6:
                    return _keyboardHelper.GetHiraganaLevel5KeyAt(index);

                case HiraganaLargeSelectedPage.Page7:
                    return _keyboardHelper.GetHiraganaLevel6KeyAt(index);

                case HiraganaLargeSelectedPage.Page8:
                    return _keyboardHelper.GetHiraganaLevel7KeyAt(index);

                case HiraganaLargeSelectedPage.Page9:
                    return _keyboardHelper.GetHiraganaLevel8KeyAt(index);

                case HiraganaLargeSelectedPage.Page10:
                    return _keyboardHelper.GetHiraganaLevel9KeyAt(index);
                default:
                    return string.Empty;
            }

        }

        /// <summary>
        /// Label for the 25-key keyboard. In Kana mode with the IME on and input mode 0, the Kana25
        /// page picks one of three hiragana tables. A page other than Page1 to Page3 breaks out of
        /// the switch to the empty string at the end. Number and SpecialChar share one table.
        /// </summary>
        public string GetKana25KeyBoardKeyAt(int index)
        {
            bool isImeOn = _imeHandler.GetIsImeOn();
            int inputMode = _imeHandler.GetImputMode();
            switch (KeyBoardMode)
            {
                case KanaKeyBoardMode.Kana:
                {
                    if (isImeOn && inputMode == 0)
                    {
                        if (_kana25SelectedPage == Kana25SelectedPage.Page1)
                        {
                            return _keyboardHelper.GetHiragana25Page1KeyAt(index);
                        }

                        if (_kana25SelectedPage == Kana25SelectedPage.Page2)
                        {
                           return _keyboardHelper.GetHiragana25Page2KeyAt(index);
                        }

                        if (_kana25SelectedPage == Kana25SelectedPage.Page3)
                        {
                            return _keyboardHelper.GetHiragana25Page3KeyAt(index);
                        }
                    }
                    else
                    {
                        return _keyboardHelper.GetHiragana25SmallKeyAt(index);
                    }
                    break;
                }
                case KanaKeyBoardMode.Number:
                {
                    return _keyboardHelper.GetHiragana25NubersAndSignsKeyAt(index);
                }
                case KanaKeyBoardMode.QwertyCapital:
                {
                    return _keyboardHelper.GetHiragana25CapitalKeyAt(index);
                }
                case KanaKeyBoardMode.QwertySmall:
                {
                    return _keyboardHelper.GetHiragana25SmallKeyAt(index);
                }
                case KanaKeyBoardMode.SpecialChar:
                {
                    return _keyboardHelper.GetHiragana25NubersAndSignsKeyAt(index);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Label for the 50-key keyboard. In Kana mode, Page1 uses the page 1 helper and any other
        /// Kana50 page uses the page 2 helper. The remaining modes map straight to one table each,
        /// and an unlisted mode returns an empty string.
        /// </summary>
        public string GetKanaSmallKeyBoardKeyAt(int index)
        {
            int typeIndex = _imeHandler.GetImputMode();
            bool isImeOn = _imeHandler.GetIsImeOn();
            switch (KeyBoardMode)
            {
                case KanaKeyBoardMode.Kana:
                {
                    //Page1
                    if (_kana50SelectedPage == Kana50SelectedPage.Page1)
                    {
                        return GetKanaSmallKeyFromKanaPage1(typeIndex, isImeOn, index);
                    }

                    return GetKanaSmallKeyFromKanaPage2(typeIndex, isImeOn, index);
                }
                case KanaKeyBoardMode.Number:
                {
                    return _keyboardHelper.GetNumberKeyAt(index);
                }

                case KanaKeyBoardMode.QwertyCapital:
                {
                    return _keyboardHelper.GetQwertyBigKeyAt(index);
                }

                case KanaKeyBoardMode.QwertySmall:
                {
                    return _keyboardHelper.GetQwertySmallKeyAt(index);
                }

                case KanaKeyBoardMode.SpecialChar:
                {
                    return _keyboardHelper.SpecialCharKeyAt(index);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Input mode 0 with the IME on gives hiragana, and 1 or 3 with the IME on gives katakana.
        /// Anything else, such as the IME off or input mode 2, falls back to the small QWERTY
        /// table.
        /// </summary>
        private string GetKanaSmallKeyFromKanaPage2(int inputMode, bool isImeOn, int index)
        {
            if (inputMode == 0 && isImeOn)//Hiragana
            {
                return _keyboardHelper.GetHiraganaPage2KeyAt(index);
            }
            if ((inputMode == 1 || inputMode == 3) && isImeOn)//Katakana
            {
                return _keyboardHelper.GetKatakanaPage2KeyAt(index);
            }

            return _keyboardHelper.GetQwertySmallKeyAt(index);
        }

        /// <summary>
        /// Same choice as the page 2 method, but reads the page 1 hiragana and katakana tables.
        /// </summary>
        private string GetKanaSmallKeyFromKanaPage1(int inputMode, bool isImeOn, int index)
        {
            if (inputMode == 0 && isImeOn)//Hiragana
            {
                return _keyboardHelper.GetHiraganaPage1KeyAt(index);
            }
            if ((inputMode == 1 || inputMode == 3) && isImeOn)//Katakana
            {
                return _keyboardHelper.GetKatakanaPage1KeyAt(index);
            }

            return _keyboardHelper.GetQwertySmallKeyAt(index);
        }

        /// <summary>
        /// Dispatches host events by id. Most cases use DisplayDocument and _imeHandler with no
        /// null check, so they assume a document is set.
        /// </summary>
        public override void Notify(int notifyID, string extraInformation)
        {
            switch (notifyID)
            {
                //When text scrolls in matrix update position
                case NotifyMatrixChangedSelection:
                    // Syncs the scroll level to the IME's selected candidate before refreshing the
                    // candidate buttons, so the redraw shows the list at the new position.
                    ScrollHelper.SetScollLevel(_imeHandler.GetSelectedCandidateIndex());
                    UpdateButtons(CandidateListButtonType.ButtonTypeID);
                    DisplayDocument.Application.Tools.Window.Refresh();
                    break;

                case NotifyIdleMode:
                    UpdateButtons(CandidateListButtonType.ButtonTypeID);
                    UpdateButtons(ReadingStringButtonType.ButtonTypeID);
                    break;

                //User logged in
                case NotifyUserLogin:

                    // The guard only avoids a redundant write; after it runs, IsInitialized reads
                    // false until a caller sets it again.
                    if (_isInitialized)
                    {
                        _isInitialized = false;
                    }

                    break;

                case NotifyConvertMode:

                    // Starting a conversion rewinds the candidate list scroll, so a new list
                    // begins at its top.
                    _candidateListScrollHelper.ScrollStart();

                    if (_isInitialized)
                    {
                        _isInitialized = false;
                    }

                    break;

                // Only the Changed maps are cleared; popup and scroll state are kept.
                case NotifyDeviceRemoved:
                    DestroyLists();
                    break;

                //User switches between projects
                case NotifySwitchProject:
                    // The composition is ended before the maps are cleared, so no pending input
                    // carries into the other project.
                    if (_imeHandler.IsInComposition())
                    {
                        _imeHandler.TerminateComposition();
                    }
                    DestroyLists();
                    break;

                //Open correct candidate list
                case NotifyOpenCandidateListPopupRequest:
                    {
                        // The scroll is rewound first. When the input language is not 0 no popup
                        // is opened, but the page size is still set below.
                        _candidateListScrollHelper.ScrollStart();

                        //Open default list
                        if (_imeHandler.GetInputLanguage() == 0)
                        {
                            //Get start page id
                            string startPageId = GetPluginPropertyValue(CandidateListPopupPagePropertyID,
                                                DisplayDocument.Display.ActivePage);

                            if (startPageId == string.Empty)
                            {
                                //Get custom default list from settings
                                if (Settings.Default.UseCustomPopup)
                                {
                                    OpenDefaultCandidatePopup();
                                }
                                //Open normal candidate popup
                                else
                                {
                                    _candidatePopupId = DisplayDocument.Application.Tools.NavigationHandler.
                                            OpenGlobalPopup(ImeCandidatePopupName, true);
                                }
                            }
                            else
                            {
                                DisplayDocument.Application.Tools.NavigationHandler.OpenPopupPage(startPageId);
                                // The -2 value tells the close request that a popup page, not a
                                // global popup, is open.
                                _candidatePopupId = -2;
                            }
                        }
                        // Runs after the popup has opened, and also when nothing was opened, so
                        // the helper's page size is always recalculated for this request.
                        _candidateListScrollHelper.SetCandidateListPageSize();
                        break;
                    }
                
                //Close candidate page or popup
                case NotifyCloseCandidateListRequest:
                    {
                        //Close page or popup
                        if (_candidatePopupId == -2)
                        {
                            DisplayDocument.Application.Tools.NavigationHandler.ClosePopup();
                        }
                        else
                        {
                            DisplayDocument.Application.Tools.NavigationHandler.CloseGlobalPopup(_candidatePopupId);
                        }

                        // Clears the stored id and rewinds the scroll, so the next open request
                        // starts fresh and the candidate buttons redraw empty of a position.
                        _candidatePopupId = 0;
                        ScrollHelper.ScrollStart();
                        UpdateButtons(CandidateListButtonType.ButtonTypeID);
                        break;
                    }

                // IME on and off share one refresh, because every key-label method reads
                // GetIsImeOn and the settings indicators show the IME state.
                case NotifyIMEOn:
                    UpdateSettingsButtons();
                    UpdateKeyboardButtons();
                    DisplayDocument.Application.Tools.Window.Refresh();
                    break;

                case NotifyIMEOff:
                    UpdateSettingsButtons();
                    UpdateKeyboardButtons();
                    DisplayDocument.Application.Tools.Window.Refresh();
                    break;

                // Only the conversion-mode indicator depends on this event, so only that group is
                // refreshed.
                case NotifyImeConvertType:
                    UpdateButtons(SelectedConvertionModeButtonType.ButtonTypeID);
                    DisplayDocument.Application.Tools.Window.Refresh();
                    break;
            }
        }

        /// <summary>
        /// Refreshes all four keyboard button groups whose labels come from the Get...KeyAt
        /// methods. Call it after changing the keyboard mode or a page so the keys show the new
        /// labels.
        /// </summary>
        public void UpdateKeyboardButtons()
        {
            UpdateButtons(Kana50KeyboardKeyButtonType.ButtonTypeID);
            UpdateButtons(Kana25KeyboardKeyButtonType.ButtonTypeID);
            UpdateButtons(KanaLargePageButtonType.ButtonTypeID);
            UpdateButtons(KanaLargeKeyboardKeyButtonType.ButtonTypeID);
        }

        private void UpdateSettingsButtons()
        {
            UpdateButtons(IsImeOnButtonType.ButtonTypeID);
            UpdateButtons(SelectedConvertionModeButtonType.ButtonTypeID);
            UpdateButtons(SelectedInputModeButtonType.ButtonTypeID);
        }

        /// <summary>
        /// Empties all ten Changed maps and touches no popup, scroll or mode state.
        /// </summary>
        public void DestroyLists()
        {
            ChangedColorsDigits.Clear();
            ChangedColorsSigns.Clear();
            ChangedColorsUpper.Clear();
            ChangedColorsLower.Clear();
            ChangedKana50.Clear();
            ChangedKana25Page1.Clear();
            ChangedKana25Page2.Clear();
            ChangedKana25Page3.Clear();
            ChangedCapitalSmall.Clear();
            ChangedRomajiKana.Clear();
        }

        /// <summary>
        /// Opens the configured custom popup file with false as the second argument. If the file
        /// does not exist, it opens the built-in popup name with true, just as the non-custom path
        /// does.
        /// </summary>
        private void OpenDefaultCandidatePopup()
        {
            string path = Settings.Default.ImePopupPath;

            //If file does not exist open default
            if (File.Exists(path))
            {
                _candidatePopupId = DisplayDocument.Application.Tools.NavigationHandler.
                            OpenGlobalPopup(path, false);
            }
            else
            {
                _candidatePopupId = DisplayDocument.Application.Tools.NavigationHandler.
                            OpenGlobalPopup(ImeCandidatePopupName, true);
            }
        }

        /// <summary>
        /// The dialog edits the three property lists through their ref parameters. The method
        /// returns true only when the dialog closes with OK.
        /// </summary>
        public override bool ShowPropertySettingsDialog(ref List<PluginPropertyValue> propertiesPage,
                                                        ref List<PluginPropertyValue> propertiesDisplay, 
                                                        ref List<PluginPropertyValue> propertiesAllPages)
        {
            var dlg = new ImeHandlerPluginPropertiesDialog(DisplayDocument, this,
                                              ref propertiesPage, ref propertiesDisplay, ref propertiesAllPages);
            DialogResult result = dlg.ShowDialog();

            if (result == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The dialog result is ignored.
        /// </summary>
        public override void ShowConfigureDialog()
        {
            var dlg = new ImeSettingsDialog(this);
            dlg.ShowDialog();
        }

        /// <summary>
        /// The user name is not used; login only points Settings at the per-user folder.
        /// </summary>
        public override void UserLoggedIn(string name)
        {
            SetUserSettingsDirectory();
        }

        /// <summary>
        /// An existing folder is used as it is. Otherwise creating it is attempted, any error is
        /// shown through ExceptionHandler, and SetDirectory is still called whichever way the
        /// creation went.
        /// </summary>
        private void SetUserSettingsDirectory()
        {
            string path = GetSettingsPath();
            
            if(Directory.Exists(path))
            {
                Settings.Default.SetDirectory(path);
            }
            else
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch(Exception ex)
                {
                    ExceptionHandler.ShowException(ex);
                }
                Settings.Default.SetDirectory(path);
                
            }            
        }

        /// <summary>
        /// Joins the user's Windows settings folder with an IME subfolder ending in a backslash, so
        /// file names can be appended directly, as UserSettings does with user.config.
        /// </summary>
        private string GetSettingsPath()
        {
            return DisplayDocument.Application.ActiveUser.GetDefaultFolder(UserFolder.eWindowsSettingsFolder) +
                                                    @"\IME\";
        }

        /// <summary>
        /// Returns null when there is no document, when the program language is not Japanese, or
        /// when the setting reports no paths. Otherwise it returns a one-element list.
        /// </summary>
        public override List<PluginUserSetting> UserSettings()
        {
            if (DisplayDocument != null)
            {
                //Check language
                if (DisplayDocument.Application.ProgramLanguage != Language.Japanese)
                {
                    return null;
                }

                List<PluginUserSetting> settings = new List<PluginUserSetting>();
                PluginUserSetting setting = new PluginUserSetting(Resources.ImeSettings,
                                                                  Resources.ImeSettingsDescription,
                                                                  1);
                string settingsFile =GetSettingsPath()+"user.config";

                // Only an existing file is registered, so a user with no saved IME settings
                // contributes nothing.
                if (File.Exists(settingsFile))
                {
                    setting.AddUserSettingsPath(settingsFile, false,false);
                }

                if (setting.GetUserSettingsCount() > 0)
                {
                    settings.Add(setting);

                    return settings;
                }
            }

            return null;
        }

        /// <summary>
        /// Converts a Win32 colour and shifts each channel by colorChange: bright colours get
        /// darker, and others get lighter. Each channel is clamped to 0..255. For example, white
        /// (255,255,255) with a change of 40 becomes (215,215,215), and (10,20,240) becomes
        /// (50,60,255).
        /// </summary>
        public int ChangeToSelectedColor(int previousColor, byte colorChange)
        {
            Color color = ColorTranslator.FromWin32(previousColor);

            int red;
            int green;
            int blue;
            //More dark
            if ((color.R + color.G + color.B) > (255 + 129))
            {
                red = (color.R >= colorChange) ? color.R - colorChange : 0;
                green = (color.G >= colorChange) ? color.G - colorChange : 0;
                blue = (color.B >= colorChange) ? color.B - colorChange : 0;
            }
            else
            {
                red = (color.R + colorChange <= 255) ? color.R + colorChange : 255;
                green = (color.G + colorChange <= 255) ? color.G + colorChange : 255;
                blue = (color.B + colorChange <= 255) ? color.B + colorChange : 255;
            }

            // Three-argument FromArgb sets alpha to 255, and ToWin32 returns only the red, green
            // and blue as a Win32 colour integer.
            color = Color.FromArgb(red, green, blue);

            return ColorTranslator.ToWin32(color);
        }
    }
}
