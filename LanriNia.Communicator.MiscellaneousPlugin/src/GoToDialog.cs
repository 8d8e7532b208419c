/*
 * Lets the user pick the target of a "Go To" command and turns that choice into a
 * NavigationDescription. The constructor builds the "other" combo from a fixed list of resource
 * strings, then appends the system page sets gathered from every content bundle. It then restores
 * the radio button and combo selection from the command's previous action, destination and name.
 * The NavigateTo getter reads the checked radio button and the combo's text or index back into a
 * destination, action and parameters. EnableAndDisable runs after every radio, checkbox or combo
 * change, so only the controls of the chosen option stay enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;
using LanriNia.Communicator.PluginUtilities;
using System.Collections.Generic;
using System.IO;
using VSCommunicatorLib;
using Application = VSCommunicatorLib.Application;
using LanriNia.Communicator.Utilities.Files;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PluginUtilities.UserControls;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
    /// <summary>
    /// A dialog that is displayed when editing a "Go To" command in the Communicator's GUI.
    /// </summary>
    public class GoToDialog : CommandDialog, IContentContextCollectionProvider
    {
        /// <summary>
        /// Document that owns the command; gives access to its pages, its file name and the
        /// application's dialogs and tools.
        /// </summary>
        private readonly DisplayDocument _diplayDocument;
        /// <summary>
        /// Name of the chosen target page, kept apart from _pageText because that box may show a
        /// popup suffix after the name.
        /// </summary>
        private string _selectedPage = string.Empty;
        /// <summary>
        /// True when the chosen page is a popup; it makes the "go to page" radio produce popup/show
        /// instead of page/certain.
        /// </summary>
        private bool _wasPopup;
        private bool _runScriptOnClose;
        /// <summary>
        /// Passed by reference to the application's page picker, which may change it; NavigateTo
        /// copies it into popupOnTop.
        /// </summary>
        private bool _wizardStyle;
        /// <summary>
        /// System page sets of all content bundles, in the same order as their entries in
        /// _otherCombo; NavigateTo relies on this order to map a combo index to a set.
        /// </summary>
        private readonly List<SystemPageSet> _systemPageSetList = new List<SystemPageSet>();
        /// <summary>
        /// Combo index of the first system page set entry; stays -1 until
        /// FillOtherComboWithSystemPageSetsInfo runs.
        /// </summary>
        private int _firstSystemPageSetIndex = -1;
        /// <summary>
        /// Name of the system page set from the previous command; used when that set is not
        /// installed.
        /// </summary>
        private string _systemPageSetName;
        /// <summary>
        /// Combo index of the extra "not installed" entry, or -1 when no such entry was added.
        /// </summary>
        private int _nonExistingSystemPageSetIndex;

        private IContainer components;
        private RadioButton _gotoPageRadio;
        private RadioButton _gotoDisplayRadio;
        private RadioButton _backPageRadio;
        private TextBox _pageText;
        private TextBox _displayText;
        private Button _selectPageButton;
        private Button _browseToDisplayButton;
        private CheckBox _immidiateCheckBox;
        private RadioButton _otherRadio;
        private ComboBox _otherCombo;
        private LabelWithDivider labelWithDivider1;
        private OpenFileDialog _displayOpenFileDialog;
        private ContentContextChooserUserControl _contextChooserUserControl;

        /// <summary>
        /// Defines what dialog should do when the "Go To" command target is a popup and the command will run its "OnWizardPageCloseOrHide" event.
        /// If it is set to true, the popup is displayed as a [wizard-style popup], i.e. a popup that will have to closed before the user is
        /// allowed to navigate anywhere from the popup.
        /// </summary>
        public bool WizardStyle
        {
            // Also updated by the page picker in _selectPageButton_Click, which receives the field
            // by reference.
            get { return _wizardStyle; }
            set { _wizardStyle = value; }
        }

        /// <summary>
        /// Defines what dialog should do when the "Go To" command target is a popup and the command will run its "OnWizardPageCloseOrHide" event.
        /// If it is set to true, the "OnWizardPageCloseOrHide" event of the command is run when the popup is closed.
        /// </summary>
        public bool RunScriptOnClose
        {
            // Like WizardStyle, this field is passed by reference to the page picker and may
            // change there.
            get { return _runScriptOnClose; }
            set { _runScriptOnClose = value; }
        }

        /// <summary>
        /// Gets the destination of a "Go To" command and 
        /// sets the dialog accordingly.
        /// </summary>
        public NavigationDescription NavigateTo
        {
            get
            {
                // Only the branch of the checked radio button fills destination, action and the
                // third parameter; immediacy and the content context are copied whatever the
                // branch.
                var result = new NavigationDescription();
                if (_gotoPageRadio.Checked)
                {
                    // A page first shown as a popup, or picked as one, stays a popup target, and
                    // its wizard style becomes the popupOnTop flag.
                    if (_wasPopup)
                    {
                        result.destination = GoToCommand.DestinationType.popup;
                        result.action = GoToCommand.Action.show;
                        result.thirdParameter = _selectedPage;
                        result.popupOnTop = _wizardStyle;
                    }
                    else 
                    {
                        result.destination = GoToCommand.DestinationType.page;
                        result.action = GoToCommand.Action.certain;
                        result.thirdParameter = _selectedPage;
                    }
                }
                else if (_gotoDisplayRadio.Checked)
                {
                    result.destination = GoToCommand.DestinationType.display;
                    result.action = GoToCommand.Action.certain;
                    result.thirdParameter = _displayText.Text;
                }
                else if (_backPageRadio.Checked)
                {
                    result.destination = GoToCommand.DestinationType.page;
                    result.action = GoToCommand.Action.back;
                }
                else if (_otherRadio.Checked)
                {
                    // _otherCombo is a drop-down list, so its Text is one of its items; each fixed
                    // item is matched by its localized resource text, in this order.
                    if (_otherCombo.Text.Equals(MiscResources.FavoritHomeDisplay))
                    {
                        result.destination = GoToCommand.DestinationType.display;
                        result.action = GoToCommand.Action.standard;
                        // The standard display is stored as its numeric enum value in text form;
                        // for example an enum value of 2 becomes "2".
                        result.thirdParameter = ((int)StdLinkStringConverter.StrToStdDisp(_otherCombo.Text)).ToString();
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.OtherClosePopup)) 
                    {
                        result.destination = GoToCommand.DestinationType.popup;
                        result.action = GoToCommand.Action.close;
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.GoToPreviousPageSet))
                    {
                        result.destination = GoToCommand.DestinationType.display;
                        result.action = GoToCommand.Action.back;
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.OtherNextPage))
                    {
                        result.destination = GoToCommand.DestinationType.page;
                        result.action = GoToCommand.Action.next;
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.OtherPreviousPage))
                    {
                        result.destination = GoToCommand.DestinationType.page;
                        result.action = GoToCommand.Action.previous;
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.FavoritBoard))
                    {
                        result.destination = GoToCommand.DestinationType.display;
                        result.action = GoToCommand.Action.standard;
                        result.thirdParameter = ((int)StdLinkStringConverter.StrToStdDisp(_otherCombo.Text)).ToString();
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.FavoritKeyboard))
                    {
                        result.destination = GoToCommand.DestinationType.display;
                        result.action = GoToCommand.Action.standard;
                        result.thirdParameter = ((int)StdLinkStringConverter.StrToStdDisp(_otherCombo.Text)).ToString();
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.FavoritEmail))
                    {
                        result.destination = GoToCommand.DestinationType.display;
                        result.action = GoToCommand.Action.standard;
                        result.thirdParameter = ((int)StdLinkStringConverter.StrToStdDisp(_otherCombo.Text)).ToString();
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.FavoritSMS))
                    {
                        result.destination = GoToCommand.DestinationType.display;
                        result.action = GoToCommand.Action.standard;
                        result.thirdParameter = ((int)StdLinkStringConverter.StrToStdDisp(_otherCombo.Text)).ToString();
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.OtherForwardPage))
                    {
                        result.destination = GoToCommand.DestinationType.page;
                        result.action = GoToCommand.Action.forward;
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.OtherForwardDisplay))
                    {
                        result.destination = GoToCommand.DestinationType.display;
                        result.action = GoToCommand.Action.forward;
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.OtherFirstPage))
                    {
                        result.destination = GoToCommand.DestinationType.page;
                        result.action = GoToCommand.Action.first;
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.OtherLastPage))
                    {
                        result.destination = GoToCommand.DestinationType.page;
                        result.action = GoToCommand.Action.last;
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.OtherWelcomePage))
                    {
                        result.destination = GoToCommand.DestinationType.display;
                        result.action = GoToCommand.Action.standard;
                        result.thirdParameter = ((int)StdLinkStringConverter.StrToStdDisp(_otherCombo.Text)).ToString();
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.OtherViewReadyMades))
                    {
                        result.destination = GoToCommand.DestinationType.display;
                        result.action = GoToCommand.Action.standard;
                        result.thirdParameter = ((int)StdLinkStringConverter.StrToStdDisp(_otherCombo.Text)).ToString();
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.OtherSetupWizard))
                    {
                        result.destination = GoToCommand.DestinationType.display;
                        result.action = GoToCommand.Action.standard;
                        result.thirdParameter = ((int)StdLinkStringConverter.StrToStdDisp(_otherCombo.Text)).ToString();
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.OtherChangeUser))
                    {
                        result.destination = GoToCommand.DestinationType.display;
                        result.action = GoToCommand.Action.standard;
                        result.thirdParameter = ((int)StdLinkStringConverter.StrToStdDisp(_otherCombo.Text)).ToString();
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.OtherStartupPage))
                    {
                        result.destination = GoToCommand.DestinationType.display;
                        result.action = GoToCommand.Action.standard;
                        result.thirdParameter = ((int)StdLinkStringConverter.StrToStdDisp(_otherCombo.Text)).ToString();
                    }
                    else if (_otherCombo.Text.Equals(MiscResources.BackOrCloseCommunicator))
                    {
                        result.destination = GoToCommand.DestinationType.display;
                        result.action = GoToCommand.Action.back;
                        // "OrShutDown" marks the back-or-close choice; the constructor checks for
                        // the same marker to restore it.
                        result.thirdParameter = "OrShutDown";
                    }
                    else if (_otherCombo.SelectedIndex >= _firstSystemPageSetIndex && 
                        _otherCombo.SelectedIndex < _firstSystemPageSetIndex + _systemPageSetList.Count)
                    {
                        int systemPageSetIndex = _otherCombo.SelectedIndex - _firstSystemPageSetIndex;
                        result.destination = GoToCommand.DestinationType.display;
                        result.action = GoToCommand.Action.system;
                        result.systemPageSetName = _systemPageSetList[systemPageSetIndex].Name;
                    }
                    else if (_otherCombo.SelectedIndex == _nonExistingSystemPageSetIndex)
                    {
                        result.destination = GoToCommand.DestinationType.display;
                        result.action = GoToCommand.Action.system;
                        result.systemPageSetName = _systemPageSetName;
                    }
                }
                result.immidiate = _immidiateCheckBox.Checked;
                result.contextName = _contextChooserUserControl.SelectedContentContextName;
                return result;
            }
        }

        /// <summary>
        /// Creates a new GoToDialog with the specified parameters.
        /// </summary>
        /// <param name="previousAction">The previous action of the command</param>
        /// <param name="previousDestination">The previous destination of the command</param>
        /// <param name="previousName">The previous name</param>
        /// <param name="immidiate">The previous value of the immidiate checkbox</param>
        /// <param name="dispDoc">Reference to the display document in which this command resides.</param>
        /// <param name="popupOnTop">The previous value of the popup on top</param>
        /// <param name="runScriptOnClose">Defines what dialog should do when the "Go To" command target is a popup and the command will run its "OnWizardPageCloseOrHide" event.
        /// If it is set to true, the "OnWizardPageCloseOrHide" event of the command is run when the popup is closed.</param>
        /// <param name="currentContext">The current context</param>
        /// <param name="systemPageSetName">The system name</param>
        public GoToDialog(GoToCommand.Action previousAction, GoToCommand.DestinationType previousDestination, string previousName, bool immidiate, DisplayDocument dispDoc, bool popupOnTop, bool runScriptOnClose, string currentContext, string systemPageSetName)
        {

            // All controls are created here, so this call has to come before any control is
            // touched below.
            InitializeComponent();
            _diplayDocument = dispDoc;
            _wizardStyle = popupOnTop;
            _runScriptOnClose = runScriptOnClose;
            _immidiateCheckBox.Checked = immidiate;
            _systemPageSetName = systemPageSetName;
            // No "not installed" entry exists yet; AddNonExistingSystemPageSet may set a real
            // index later.
            _nonExistingSystemPageSetIndex = -1;

            // The list must be filled before FillOtherComboWithSystemPageSetsInfo copies it into
            // the combo and before the system action case looks up names.
            GetSystemPageSetsInfo();
            // The 19 fixed items are added first, so the system page sets that follow start at
            // index 19.
            _otherCombo.Items.Clear();
            _otherCombo.Items.Add(MiscResources.GoToPreviousPageSet);
            _otherCombo.Items.Add(MiscResources.FavoritHomeDisplay);
            _otherCombo.Items.Add(MiscResources.OtherClosePopup);
            _otherCombo.Items.Add(MiscResources.OtherNextPage);
            _otherCombo.Items.Add(MiscResources.OtherPreviousPage);
            _otherCombo.Items.Add(MiscResources.FavoritBoard);
            _otherCombo.Items.Add(MiscResources.FavoritKeyboard);
            _otherCombo.Items.Add(MiscResources.FavoritEmail);
            _otherCombo.Items.Add(MiscResources.FavoritSMS);
            _otherCombo.Items.Add(MiscResources.OtherForwardPage);
            _otherCombo.Items.Add(MiscResources.OtherForwardDisplay);
            _otherCombo.Items.Add(MiscResources.OtherFirstPage);
            _otherCombo.Items.Add(MiscResources.OtherLastPage);
            _otherCombo.Items.Add(MiscResources.OtherWelcomePage);
            _otherCombo.Items.Add(MiscResources.OtherViewReadyMades);
            _otherCombo.Items.Add(MiscResources.OtherSetupWizard);
            _otherCombo.Items.Add(MiscResources.OtherChangeUser);
            _otherCombo.Items.Add(MiscResources.OtherStartupPage);
            _otherCombo.Items.Add(MiscResources.BackOrCloseCommunicator);
            // Selects the first item, the previous page set, as the default for any case below
            // that picks no combo entry.
            _otherCombo.SelectedIndex = 0;
            // Must run after the fixed items, since it records the current item count as the first
            // system page set index.
            FillOtherComboWithSystemPageSetsInfo();

            // Passes this dialog as the provider, so the chooser reads the collection from the
            // ContentContextCollection property.
            _contextChooserUserControl.PopulateContentContext(true, this);
            _contextChooserUserControl.SelectedContentContextName = currentContext;

            // Restores the controls from the previous command; any pair of action and destination
            // not handled here keeps the default back-page radio set in InitializeComponent.
            switch (previousDestination)
            {
                case GoToCommand.DestinationType.page:
                    switch (previousAction)
                    {
                        case GoToCommand.Action.back:
                            _backPageRadio.Checked = true;
                            break;
                        case GoToCommand.Action.certain:
                            _gotoPageRadio.Checked = true;
                            // _selectedPage is set before SetSelectedPageText, which looks the
                            // page up by this field and not by its argument.
                            _selectedPage = previousName;
                            SetSelectedPageText(previousName);
                            _pageText.Text = _selectedPage;
                            break;
                        case GoToCommand.Action.forward:
                            _otherRadio.Checked = true;
                            _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.OtherForwardPage);
                            break;
                        case GoToCommand.Action.previous:
                            _otherRadio.Checked = true;
                            _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.OtherPreviousPage);
                            break;
                        case GoToCommand.Action.next:
                            _otherRadio.Checked = true;
                            _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.OtherNextPage);
                            break;
                        case GoToCommand.Action.first:
                            _otherRadio.Checked = true;
                            _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.OtherFirstPage);
                            break;
                        case GoToCommand.Action.last:
                            _otherRadio.Checked = true;
                            _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.OtherLastPage);
                            break;
                    }
                    break;
                case GoToCommand.DestinationType.display:
                    switch (previousAction)
                    {
                        case GoToCommand.Action.certain:
                            _gotoDisplayRadio.Checked = true;
                            _displayText.Text = previousName;
                            break;
                        case GoToCommand.Action.standard:
                            _otherRadio.Checked = true;
                            // ParseStandardDisplay throws a ScriptException for a name it does not
                            // know, so a bad stored name stops the dialog from being built.
                            var sd = GoToCommand.ParseStandardDisplay(previousName);
                            switch (sd)
                            {
                                case GoToCommand.StandardDisplay.board:
                                    _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.FavoritBoard);
                                    break;
                                case GoToCommand.StandardDisplay.email:
                                    _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.FavoritEmail);
                                    break;
                                case GoToCommand.StandardDisplay.home:
                                    _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.FavoritHomeDisplay);
                                    break;
                                case GoToCommand.StandardDisplay.keyboard:
                                    _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.FavoritKeyboard);
                                    break;
                                case GoToCommand.StandardDisplay.sms:
                                    _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.FavoritSMS);
                                    break;
                                case GoToCommand.StandardDisplay.WelcomePage:
                                    _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.OtherWelcomePage);
                                    break;
                                case GoToCommand.StandardDisplay.ViewReadyMades:
                                    _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.OtherViewReadyMades);
                                    break;
                                case GoToCommand.StandardDisplay.SetupWizard:
                                    _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.OtherSetupWizard);
                                    break;
                                case GoToCommand.StandardDisplay.ChangeUser:
                                    _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.OtherChangeUser);
                                    break;
                                case GoToCommand.StandardDisplay.StartupPage:
                                    _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.OtherStartupPage);
                                    break;
                            }
                            break;
                        case GoToCommand.Action.system:
                            _otherRadio.Checked = true;
                            // A set that is not installed still gets its own combo entry, so the
                            // stored name is kept and NavigateTo can write it back unchanged.
                            if (!DoesSystemPageSetExist(_systemPageSetName))
                            {
                                AddNonExistingSystemPageSet(_systemPageSetName);
                            }
                            else
                            {
                                SelectSystemPageSet(_systemPageSetName);
                            }
                            break;
                        case GoToCommand.Action.back:
                            _otherRadio.Checked = true;
                            // Null is checked first, so a back command with no name selects the
                            // plain previous page set.
                            if (previousName != null && previousName.Equals("OrShutDown")) _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.BackOrCloseCommunicator);
                            else _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.GoToPreviousPageSet);
                            break;
                        case GoToCommand.Action.forward:
                            _otherRadio.Checked = true;
                            _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.OtherForwardDisplay);
                            break;
                    }
                    break;
                case GoToCommand.DestinationType.popup:
                    // Set for both popup actions, so that choosing the page radio later still
                    // yields a popup target.
                    _wasPopup = true;
                    switch (previousAction)
                    {
                        case GoToCommand.Action.show:
                            _gotoPageRadio.Checked = true;
                            _selectedPage = previousName;
                            SetSelectedPageText(previousName);
                            break;
                        case GoToCommand.Action.close:
                            _otherRadio.Checked = true;
                            _otherCombo.SelectedIndex = _otherCombo.FindStringExact(MiscResources.OtherClosePopup);
                            break;
                    }
                    break;
            }

            // Needed because the back-page radio is already checked by default; setting it again
            // raises no CheckedChanged event, so no handler would set the initial enabled state.
            EnableAndDisable();
        }

        private void AddNonExistingSystemPageSet(string systemPageSetName)
        {
            // The shown text gets the localized "not installed" suffix after the name; the bare
            // name stays in _systemPageSetName for NavigateTo.
            string systemPageSetDescription = systemPageSetName + " (" + MiscResources.NotInstalled + ")";
            // ComboBox.Items.Add returns the index of the new item; with 19 fixed items and 3
            // installed sets this is 22.
            _nonExistingSystemPageSetIndex = _otherCombo.Items.Add(systemPageSetDescription);
            _otherCombo.SelectedIndex = _nonExistingSystemPageSetIndex;
        }

        /// <summary>
        /// Compares names with exact, case-sensitive string equality and stops at the first match.
        /// </summary>
        private bool DoesSystemPageSetExist(string systemPageSetName)
        {
            foreach (var systemPageSet in _systemPageSetList)
            {
                if (systemPageSet.Name == systemPageSetName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Offsets the list index by the first system entry's index; when no name matches, the
        /// current selection stays unchanged.
        /// </summary>
        private void SelectSystemPageSet(string systemPageSetName)
        {
            for (int systemPageSetIndex = 0; systemPageSetIndex < _systemPageSetList.Count; systemPageSetIndex++)
            {
                if (_systemPageSetList[systemPageSetIndex].Name == systemPageSetName)
                {
                    _otherCombo.SelectedIndex = _firstSystemPageSetIndex + systemPageSetIndex;
                    return;
                }
            }
        }

        private void FillOtherComboWithSystemPageSetsInfo()
        {
            // The count before adding is the index the first system page set will get.
            _firstSystemPageSetIndex = _otherCombo.Items.Count;
            for (int i = 0; i < _systemPageSetList.Count; i++)
            {
                _otherCombo.Items.Add(_systemPageSetList[i].Name);
            }
        }

        /// <summary>
        /// Flattens the system page sets of every content bundle, bundle by bundle and in each
        /// bundle's own order.
        /// </summary>
        private void GetSystemPageSetsInfo()
        {
            ContentBundleCollection contentBundleCollection = _diplayDocument.Application.Tools.ContentBundleCollection;
            for (int i = 0; i < contentBundleCollection.Count; i++)
            {
                ContentBundle contentBundle = contentBundleCollection.GetAt(i);
                for (int j = 0; j < contentBundle.SystemPageSetCount; j++)
                {
                    _systemPageSetList.Add(contentBundle.GetSystemPageSetAt(j));
                }
            }
        }

        /// <summary>
        /// The text box shows the bare name, with a popup suffix when the page exists in this
        /// display and is a popup; an empty name skips the lookup.
        /// </summary>
        private void SetSelectedPageText(string previousName)
        {
            _pageText.Text = previousName;
            if (!previousName.Equals(string.Empty))
            {
                int pageIndex = _diplayDocument.Display.Pages.GetIndex(_selectedPage);
                // GetIndex gives -1 for a name not found in the display's pages; then the bare
                // name stays shown.
                if (pageIndex > -1)
                {
                    Page tmp = _diplayDocument.Display.Pages.GetAt(pageIndex);
                    if (tmp != null && tmp.IsPopup)
                    {
                        _pageText.Text = previousName + " (" + MiscResources.PopupPage + ")";
                    }
                }
            }
        }

        /// <summary>
        /// Each text box and button is enabled only with its own radio button; the immediacy
        /// checkbox goes only with the page radio.
        /// </summary>
        private void EnableAndDisable()
        {
            _selectPageButton.Enabled = _gotoPageRadio.Checked;
            _pageText.Enabled = _gotoPageRadio.Checked;
            _browseToDisplayButton.Enabled = _gotoDisplayRadio.Checked;
            _displayText.Enabled = _gotoDisplayRadio.Checked;
            _otherCombo.Enabled = _otherRadio.Checked;
            _immidiateCheckBox.Enabled = _gotoPageRadio.Checked;

            // The content context can be changed only for the home display choice, although
            // NavigateTo reads the chooser's value for every choice.
            bool contentContextChangeable = _otherRadio.Checked && _otherCombo.Text.Equals(MiscResources.FavoritHomeDisplay);
            _contextChooserUserControl.Enabled = contentContextChangeable;
        }

        private void _gotoPageRadio_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        private void _gotoDisplayRadio_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        private void _backPageRadio_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        private void _otherRadio_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        private void _immidiateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        /// <summary>
        /// The application's page picker updates _selectedPage, _wizardStyle and _runScriptOnClose
        /// by reference; it is told whether the active page is itself a popup.
        /// </summary>
        private void _selectPageButton_Click(object sender, EventArgs e)
        {            
            Page activePage = _diplayDocument.Display.ActivePage;
            _diplayDocument.Application.Dialogs.SelectPage2(ref _selectedPage, ref _wizardStyle, ref _runScriptOnClose, activePage.IsPopup);            
            // An empty result or a name not found among the display's pages leaves the text box
            // and _wasPopup as they were.
            if (_selectedPage != string.Empty)
            {
                int pageIndex = _diplayDocument.Display.Pages.GetIndex(_selectedPage);
                if (pageIndex != -1)
                {
                    Page tmp = _diplayDocument.Display.Pages.GetAt(pageIndex);
                    // A popup pick shows the popup suffix and turns the page radio's output into
                    // popup/show; a normal page pick sets it back to page/certain.
                    if (tmp.IsPopup)
                    {
                        _pageText.Text = _selectedPage + " (" + MiscResources.PopupPage + ")";
                        _wasPopup = true;
                    }
                    else
                    {
                        _wasPopup = false;
                        _pageText.Text = _selectedPage;
                    }
                }
            }
        }

        private void _browseToDisplayButton_Click(object sender, EventArgs e)
        {
            if (_displayOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                // An unsaved document has no file name, so the full path of the chosen file is
                // stored.
                if (!string.IsNullOrEmpty(_diplayDocument.FileName))
                {
                    var docFile = new FileInfo(_diplayDocument.FileName);
                    var selectedFile = new FileInfo(_displayOpenFileDialog.FileName);

                    // The test is a text search: when the document's folder path appears within
                    // the chosen file's folder path, such as a file in a subfolder, a relative
                    // path is stored.
                    if (selectedFile.Directory!=null && docFile.Directory!=null && selectedFile.Directory.ToString().Contains(docFile.Directory.ToString()))
                    {
                        _displayText.Text = PathUtil.RelativePathTo(docFile.Directory.ToString(), _displayOpenFileDialog.FileName);
                        return;
                    }
                }
                // Reached when no relative path was stored, either because the document is unsaved
                // or the file lies outside the document's folder.
                _displayText.Text = _displayOpenFileDialog.FileName;
            }
        }

        private void _otherCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        #region Implementation of IContentContextCollectionProvider

        /// <summary>
        /// The OK button follows the chooser's validity, so the dialog cannot be confirmed while
        /// the chosen content context is invalid.
        /// </summary>
        private void _contextChooserUserControl_ContentContextChangedValidityEvent(bool isValid)
        {
            _okButton.Enabled = isValid;  
        }

        /// <summary>
        /// Gets the content context collection object.
        /// <see cref="IContentContextCollectionProvider.ContentContextCollection"/>
        /// </summary>
        public IContentContextCollection ContentContextCollection
        {
            // Read from the active user's options each time, not stored in the dialog.
            get { return _diplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection; }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when called through Dispose rather
            // than from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires each change event to its handler. The
        /// back-page radio starts checked, and the combo is a drop-down list so its text always
        /// comes from its items. Each SetChildIndex call with 0 moves that control to the front, so
        /// the last one called ends up on top.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GoToDialog));
            this._gotoPageRadio = new RadioButton();
            this._gotoDisplayRadio = new RadioButton();
            this._backPageRadio = new RadioButton();
            this._pageText = new TextBox();
            this._displayText = new TextBox();
            this._selectPageButton = new Button();
            this._browseToDisplayButton = new Button();
            this._immidiateCheckBox = new CheckBox();
            this._otherRadio = new RadioButton();
            this._otherCombo = new ComboBox();
            this.labelWithDivider1 = new LabelWithDivider();
            this._displayOpenFileDialog = new OpenFileDialog();
            this._contextChooserUserControl = new ContentContextChooserUserControl();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            // 
            // _gotoPageRadio
            // 
            resources.ApplyResources(this._gotoPageRadio, "_gotoPageRadio");
            this._gotoPageRadio.Name = "_gotoPageRadio";
            this._gotoPageRadio.UseVisualStyleBackColor = true;
            this._gotoPageRadio.CheckedChanged += new EventHandler(this._gotoPageRadio_CheckedChanged);
            // 
            // _gotoDisplayRadio
            // 
            resources.ApplyResources(this._gotoDisplayRadio, "_gotoDisplayRadio");
            this._gotoDisplayRadio.Name = "_gotoDisplayRadio";
            this._gotoDisplayRadio.UseVisualStyleBackColor = true;
            this._gotoDisplayRadio.CheckedChanged += new EventHandler(this._gotoDisplayRadio_CheckedChanged);
            // 
            // _backPageRadio
            // 
            this._backPageRadio.Checked = true;
            resources.ApplyResources(this._backPageRadio, "_backPageRadio");
            this._backPageRadio.Name = "_backPageRadio";
            this._backPageRadio.TabStop = true;
            this._backPageRadio.UseVisualStyleBackColor = true;
            this._backPageRadio.CheckedChanged += new EventHandler(this._backPageRadio_CheckedChanged);
            // 
            // _pageText
            // 
            resources.ApplyResources(this._pageText, "_pageText");
            this._pageText.Name = "_pageText";
            this._pageText.ReadOnly = true;
            // 
            // _displayText
            // 
            resources.ApplyResources(this._displayText, "_displayText");
            this._displayText.Name = "_displayText";
            // 
            // _selectPageButton
            // 
            resources.ApplyResources(this._selectPageButton, "_selectPageButton");
            this._selectPageButton.Name = "_selectPageButton";
            this._selectPageButton.UseVisualStyleBackColor = true;
            this._selectPageButton.Click += new EventHandler(this._selectPageButton_Click);
            // 
            // _browseToDisplayButton
            // 
            resources.ApplyResources(this._browseToDisplayButton, "_browseToDisplayButton");
            this._browseToDisplayButton.Name = "_browseToDisplayButton";
            this._browseToDisplayButton.UseVisualStyleBackColor = true;
            this._browseToDisplayButton.Click += new EventHandler(this._browseToDisplayButton_Click);
            // 
            // _immidiateCheckBox
            // 
            resources.ApplyResources(this._immidiateCheckBox, "_immidiateCheckBox");
            this._immidiateCheckBox.Name = "_immidiateCheckBox";
            this._immidiateCheckBox.UseVisualStyleBackColor = true;
            this._immidiateCheckBox.CheckedChanged += new EventHandler(this._immidiateCheckBox_CheckedChanged);
            // 
            // _otherRadio
            // 
            resources.ApplyResources(this._otherRadio, "_otherRadio");
            this._otherRadio.Name = "_otherRadio";
            this._otherRadio.UseVisualStyleBackColor = true;
            this._otherRadio.CheckedChanged += new EventHandler(this._otherRadio_CheckedChanged);
            // 
            // _otherCombo
            // 
            this._otherCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this._otherCombo.FormattingEnabled = true;
            resources.ApplyResources(this._otherCombo, "_otherCombo");
            this._otherCombo.Name = "_otherCombo";
            this._otherCombo.SelectedIndexChanged += new EventHandler(this._otherCombo_SelectedIndexChanged);
            // 
            // labelWithDivider1
            // 
            this.labelWithDivider1.ForeColor = Color.FromArgb(0, 0, 0);
            this.labelWithDivider1.Gap = 10;
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.Name = "labelWithDivider1";
            // 
            // _displayOpenFileDialog
            // 
            resources.ApplyResources(this._displayOpenFileDialog, "_displayOpenFileDialog");
            // 
            // _contextChooserUserControl
            // 
            resources.ApplyResources(this._contextChooserUserControl, "_contextChooserUserControl");
            this._contextChooserUserControl.Name = "_contextChooserUserControl";
            this._contextChooserUserControl.SelectedContentContextName = "";
            this._contextChooserUserControl.ContentContextChangedValidityEvent += new ContentContextChooserUserControl.ContentContextChangedValidityDelegate(this._contextChooserUserControl_ContentContextChangedValidityEvent);
            // 
            // GoToDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._contextChooserUserControl);
            this.Controls.Add(this.labelWithDivider1);
            this.Controls.Add(this._otherCombo);
            this.Controls.Add(this._browseToDisplayButton);
            this.Controls.Add(this._immidiateCheckBox);
            this.Controls.Add(this._selectPageButton);
            this.Controls.Add(this._displayText);
            this.Controls.Add(this._pageText);
            this.Controls.Add(this._otherRadio);
            this.Controls.Add(this._backPageRadio);
            this.Controls.Add(this._gotoDisplayRadio);
            this.Controls.Add(this._gotoPageRadio);
            this.Name = "GoToDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._gotoPageRadio, 0);
            this.Controls.SetChildIndex(this._gotoDisplayRadio, 0);
            this.Controls.SetChildIndex(this._backPageRadio, 0);
            this.Controls.SetChildIndex(this._otherRadio, 0);
            this.Controls.SetChildIndex(this._pageText, 0);
            this.Controls.SetChildIndex(this._displayText, 0);
            this.Controls.SetChildIndex(this._selectPageButton, 0);
            this.Controls.SetChildIndex(this._immidiateCheckBox, 0);
            this.Controls.SetChildIndex(this._browseToDisplayButton, 0);
            this.Controls.SetChildIndex(this._otherCombo, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this._contextChooserUserControl, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
