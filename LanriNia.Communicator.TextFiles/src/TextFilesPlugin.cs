/*
 * Plugs a text-file feature into the communicator host. The constructor registers the commands,
 * button types, variables and plugin properties, and points each of them back at this instance so
 * they can reach the shared TextFilesHandler through it. On login the handler is replaced, and the
 * per-user folder (the user's Documents folder plus a Text Files subfolder) is created if missing
 * and published in the static TextFilesPath. Host notifications reset the handler's IsInitialized
 * flag, restore the list selection or clear pending editor text. ConvertCommand maps older script
 * lines onto command and property IDs, and UserSettings reports the text folder as a settings path
 * when it holds files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.PluginProperties;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Compatibility;
using LanriNia.Communicator.TextFiles.Properties;

namespace LanriNia.Communicator.TextFiles
{
    public class TextFilesPlugin : PluginClass
    {
        #region Private

        //available plugin subfolder
        private const string _subfolder = @"\Text Files\";

        /// <summary>
        /// State shared by all registered commands and button types, reached through the
        /// TextFilesHandler property. It is replaced on every login, so a reference kept from
        /// before a login still points at the old handler.
        /// </summary>
        private TextFilesHandler _textFilesHandler;
        /// <summary>
        /// IDs of display buttons whose TextFiles.Open line was converted from the MessageGroup
        /// source. ConvertCommand visits and then empties this list when it reaches a
        /// TextFiles.SetOpenPage line.
        /// </summary>
        private List<int> _quitCommandButtons;
        /// <summary>
        /// IDs of display buttons whose TextFiles.New or TextFiles.EditSelectedTextFile line was
        /// converted from the MessageGroup source. The list is visited and emptied when a
        /// TextFiles.SetEditPage line is converted.
        /// </summary>
        private List<int> _openEditButtons;

        #endregion


        #region Public

        /// <summary>
        /// TextFilesPlugin construction
        /// </summary>
        public TextFilesPlugin()
        {
            // Created before any registration, so the handler exists before the first login;
            // UserLoggedIn later swaps in a new one.
            _textFilesHandler = new TextFilesHandler();
            _quitCommandButtons = new List<int>();
            _openEditButtons = new List<int>();

            ID = "{BFE24294-4B60-4867-A059-9955696F868F}";
            Name = TextFilesResource.TextFilesPluginName;
            Description = TextFilesResource.PluginDescription;

            //
            //  Add TextFiles commands
            //
            Commands.Add(new NewCommand());
            Commands.Add(new OpenCommand());
            Commands.Add(new SaveCommand());
            Commands.Add(new SaveAsCommand());
            Commands.Add(new QuitCommand());
            Commands.Add(new SelectTextFileCommand());
            Commands.Add(new ScrollTextFilesCommand());
            Commands.Add(new OpenSelectedTextFileCommand());
            Commands.Add(new DeleteSelectedTextFileCommand());
            Commands.Add(new SortFilesCommand());
            Commands.Add(new ScrollSelectedTextFileContentCommand());
            Commands.Add(new DoSaveAsCommand());
            Commands.Add(new CancelSaveAsCommand());
            Commands.Add(new SaveChangesCommand());
            Commands.Add(new DiscardChangesCommand());
            Commands.Add(new SaySelectedTextFileCommand());
            Commands.Add(new PrintSelectedTextFileAction());
            Commands.Add(new OpenLastUsedTextFileAction());

            // The foreach casts each registered command to PluginCommandClass<TextFilesPlugin>, so
            // a command of any other type would throw InvalidCastException here. Plugin and
            // Document both receive this same instance.
            foreach (PluginCommandClass<TextFilesPlugin> pluginTextFilesCommand in Commands)
            {
                pluginTextFilesCommand.Plugin = this;
                pluginTextFilesCommand.Document = this;

            }

            //
            //  Add TextFiles ButtonTypes
            //
            ButtonTypes.Add(new TextFilesButtonType());
            ButtonTypes.Add(new TextFilesScrollStatusButtonType());
            ButtonTypes.Add(new SelectedTextFileContentButtonType());
            ButtonTypes.Add(new SelectedTextFileNameButtonType());
            ButtonTypes.Add(new EditTextFileNameButtonType());
            ButtonTypes.Add(new EditTextFileContentButtonType());

            // Same back-reference wiring as for commands; each button type must be a
            // PluginButtonTypeClass<TextFilesPlugin> or the cast in the foreach throws.
            foreach (PluginButtonTypeClass <TextFilesPlugin> buttonType in this.ButtonTypes)
            {
                buttonType.Plugin = this;
                buttonType.Document = this;
            }

            //
            //  Add TextFiles Variables
            //
            Variables.Add(new TextFileContentVariable());
            Variables.Add(new TextFileNameVariable());

            // Variables only receive the Plugin reference; unlike commands, button types and
            // properties, no Document is assigned to them.
            foreach (PluginVariableClass pluginTextFilesVariable in this.Variables)
            {
                pluginTextFilesVariable.Plugin = this;
            }

            //
            //  Add plugin properties
            //
            PluginProperties.Add(new SelectedBGColorPluginProperty());
            PluginProperties.Add(new SelectedBorderColorPluginProperty());
            PluginProperties.Add(new AskForSavePluginProperty());
            PluginProperties.Add(new OpenFilePluginProperty());
            PluginProperties.Add(new SaveAsPluginProperty());

            // Properties are wired last, with both Plugin and Document set to this instance, like
            // commands and button types.
            foreach (PluginPropertyClass<TextFilesPlugin> property in this.PluginProperties)
            {
                property.Plugin = this;
                property.Document = this;
            }

        }
        #endregion


        #region Properties

        /// <summary>
        /// Gets a reference to the internal TextFiles handler.
        /// </summary>
        public TextFilesHandler TextFilesHandler
        {
            get
            {
                return _textFilesHandler;
            }
        }

        public override string PluginPropertiesText
        {
            get { return TextFilesResource.PluginPropertiesText; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Overridden SetDisplayDocument method. 
        /// </summary>
        public override void SetDisplayDocument(DisplayDocument displayDocument)
        {
            base.SetDisplayDocument(displayDocument);

        }

        /// <summary>
        /// Overridden PrepareSwitchUser method.
        /// </summary>
        public override void PrepareSwitchUser()
        {

        }

        /// <summary>
        /// Overridden UserLoggedIn method.
        /// Initializes plugin using the new user settings 
        /// </summary>
        public override void UserLoggedIn(string userName)
        {
            // A fresh handler drops the previous user's list and edit state before the new user's
            // folder is resolved.
            _textFilesHandler = new TextFilesHandler();

            // Must run after a display document has been set, because the folder path is read from
            // its Application's active user.
            InitializeSettings();

         }

        /// <summary>
        /// Notification for the plugin; cleanup
        /// </summary>
        /// <param name="notifyID">reason</param>
        public override void Notify(int notifyID, string extraInformation)
        {
            // Only notification IDs 3, 7, 4, 19, 20 and 1 are handled; any other ID falls through
            // and does nothing.
            if (notifyID == 3) //DisplayOpenFinished
            {
                //
                // Check if a display is opended, and we've opened the TextFiles list. Otherwise
                // set initialized to false, and allow for retry
                //
                if (_textFilesHandler.IsInitialized)
                {
                    // Clearing the flag lets the list be built again on the next attempt, as the
                    // comment above describes.
                    _textFilesHandler.IsInitialized = false;
                }
               
            }
            else if (notifyID == 7)
            {

                // 'BeginSwitchUser' now indicates the TextFilesPluginList will be reinitialized, 
                // after a 'SwitchUser' has finished. This is done without informing the TextFilesPlugin.
                if (_textFilesHandler.IsInitialized)
                {
                    // The flag is reset before the new document is started, so the list is
                    // initialized again for the incoming user.
                    _textFilesHandler.IsInitialized = false;
                }

                // open a new document after a switch user action
                NewCommand.PerformNew(this);
            }
            else if (notifyID == 4 || notifyID == 19 || notifyID == 20)
            {
                //
                //	'QuitDisplayAskForSave' is also called by the pattern recognition plugin. 
                //	Therefore we cannot unregister commands here.
                //
                if (_textFilesHandler.IsInitialized)
                {
                    // Reset here as well, so the next display open builds the list again instead
                    // of reusing the current state.
                    _textFilesHandler.IsInitialized = false;
                }

                // Make sure the next time a DisplayOpen is done, we select the previous selected TextFile.
                TextFilesButtonType textFilesButtonType = (TextFilesButtonType)this.GetButtonTypeByID(TextFilesButtonType.ButtonTypeID);
                // The cast relies on the TextFilesButtonType registered in the constructor being
                // returned for this ID. RestorePreviousSelected then prepares the selection for
                // the next display open.
                textFilesButtonType.RestorePreviousSelected();

            }
            else if (notifyID == 1)
            {
                // Set texts saved by the PopUpEditor to empty. If we don't, the text
                // will still be in there if a new file is created. 
                // This will cause a file NOT to be empty, but to contain the new text.
                _textFilesHandler.EditTextFilesHandler.TextOnOpen = string.Empty;
                _textFilesHandler.EditTextFilesHandler.TextToSave = string.Empty;
                
            }
        }

        /// <summary>
        /// Called when property dialog should be shown.
        /// Return true if settings are changed and restart is needed.
        /// </summary>
        public override bool ShowPropertySettingsDialog(ref List<PluginPropertyValue> _propertiesPage, ref List<PluginPropertyValue> _propertiesDisplay, ref List<PluginPropertyValue> propertiesAllPages)
        {

            //
            //  Open property dialog
            //
            TextFilesPluginPropertiesDialog pluginPropertyDialog = new TextFilesPluginPropertiesDialog(DisplayDocument, this, ref _propertiesPage, ref _propertiesDisplay, ref propertiesAllPages);

            // Only an OK result reports changed settings. Cancel, or closing the dialog any other
            // way, returns false, so no restart is requested.
            if (pluginPropertyDialog.ShowDialog() == DialogResult.OK)
            {
               return true;
            }
            return false;
        }

      

        /// <summary>
        /// Initialize settings for the active user.
        /// </summary>
        private void InitializeSettings()
        {
            // The path is worked out again on each call from the active user. For example, a
            // Documents folder of D:\Docs gives D:\Docs\Text Files\.
            string textFilesFolder = GetTextFilesDirectory();

            //
            //  Make sure the TextFiles is available
            //
            if (!Directory.Exists(textFilesFolder))
            {
                // A failed creation is shown to the user but not rethrown. TextFilesPath below is
                // still set, even though the folder does not exist.
                try
                {
                    Directory.CreateDirectory(textFilesFolder);
                }
                catch (Exception ex)
                {
                    //
                    //  Unable to create dir
                    //
                    ExceptionHandler.ShowException(ex);
                }
            }

            // Static, so every instance and any code reading TextFilesPlugin.TextFilesPath sees
            // the folder of the most recently logged-in user.
            TextFilesPath = textFilesFolder;
            
        }

        /// <summary>
        /// Stays empty until the first InitializeSettings call, which happens on login.
        /// </summary>
        public static string TextFilesPath = string.Empty;

        /// <summary>
        /// Get a handle to the text files directory.
        /// </summary>
        private string GetTextFilesDirectory()
        {
            // Throws NullReferenceException if no display document has been set yet.
            // ConvertCommand and InitializeSettings depend on this path too, but UserSettings
            // checks for null first.
            IApplication application = this.DisplayDocument.Application;
            IUser user = application.ActiveUser;
            string userFolder = user.GetFolder(UserFolder.Documents);
            // With a Documents path of D:\Docs, this yields D:\Docs\Text Files\.
            userFolder += _subfolder;
            return userFolder;
        }

        public override bool ConvertCommand(string line)
        {
            Version3ScriptCommandParser parser = null;
            string command = string.Empty;

            // The parser splits the script line. GetCommand returns its command name, which every
            // branch below compares with case ignored, so TextFiles.Save and textfiles.save are
            // handled alike.
            parser = new Version3ScriptCommandParser(line);
            command = parser.GetCommand();

            // All output goes to the host's shared converter. Its Source tells which kind of
            // legacy object the line came from, and most TextFiles branches emit output for only
            // one Source.
            Version3CommandConverter converter = DisplayDocument.Application.Tools.CommandConverter;

            //
            //  Convert command 
            //
            if (string.Compare(command, "TextFiles.RegisterTextFileButton", true) == 0)
            {
                // Returning true marks the line as handled even when the Source does not match and
                // nothing is emitted. Only command names not listed here return false.
                if (converter.Source == CommandConverterSource.BasicControls)
                {
                    // The first script parameter is bound to the text-file list button type. The
                    // third argument is true here, while the other register branches pass false.
                    converter.RegisterCommandToButtonType(parser.GetStringParameter(0), TextFilesButtonType.ButtonTypeID, true);
                }
                return true;
            }
            else if (string.Compare(command, "TextFiles.SelectTextFile", true) == 0)
            {
                if (converter.Source == CommandConverterSource.MessageGroup)
                {
                    converter.AddCommand("{C9F3D166-6CFE-44ab-A647-3155A503F6BF}");
                }
                return true;
            }
            else if (string.Compare(command, "TextFiles.StartSaveAs", true) == 0)
            {
                // StartSaveAs, CancelSaveAs and DoSaveAs are recognised but produce no output, so
                // the line is dropped instead of being reported as unknown.
                return true;
            }
            else if (string.Compare(command, "TextFiles.CancelSaveAs", true) == 0)
            {
                return true;
            }
            else if (string.Compare(command, "TextFiles.DoSaveAs", true) == 0)
            {
                return true;
            }
            else if (string.Compare(command, "TextFiles.ScrollTextFileListDown", true) == 0)
            {
                if (converter.Source == CommandConverterSource.MessageGroup)
                {
                    // Both list-scroll branches use the same command ID and differ only in
                    // ScrollDirection: "1" for down here, "0" for up in the next branch.
                    converter.AddCommandWithParameter("{4300DE88-6A24-40d5-AD18-77918CD12CB7}", "ScrollDirection", "1");
                }
                return true;
            }
            else if (string.Compare(command, "TextFiles.ScrollTextFileListUp", true) == 0)
            {
                if (converter.Source == CommandConverterSource.MessageGroup)
                {
                    converter.AddCommandWithParameter("{4300DE88-6A24-40d5-AD18-77918CD12CB7}", "ScrollDirection", "0");
                }
                return true;
            }
            else if (string.Compare(command, "TextFiles.Save", true) == 0)
            {
                if (converter.Source == CommandConverterSource.MessageGroup)
                {
                    converter.AddCommand("{7B28384A-FB17-4a16-AF30-13789C605BEA}");
                }
                return true;
            }
            else if (string.Compare(command, "TextFiles.SetAskForSavePage", true) == 0)
            {
                
                // SetAskForSavePage and SetSaveAsPage are accepted without emitting anything.
                return true;
            }
            else if (string.Compare(command, "TextFiles.SetSaveAsPage", true) == 0)
            {
                return true;
            }
            else if (string.Compare(command, "TextFiles.SetOpenPage", true) == 0)
            {

                parser.GetStringParameter(0);

                // Each button recorded from earlier TextFiles.Open lines is looked up by ID. A
                // lookup that throws is reported, and the loop moves on to the next ID.
                foreach (int id in _quitCommandButtons)
                {
                    try
                    {
                        DisplayDocument.Display.GetButtonFromID(id);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.ShowException(ex);
                    }
                }
                // Emptying the list means a later SetOpenPage only sees Open buttons converted
                // after this line.
                _quitCommandButtons.Clear();
                return true;
            }
            else if (string.Compare(command, "TextFiles.SetEditPage", true) == 0)
            {
                parser.GetStringParameter(0);

                // Same pass as for SetOpenPage, but over the buttons recorded from TextFiles.New
                // and TextFiles.EditSelectedTextFile lines.
                foreach (int id in _openEditButtons)
                {
                    try
                    {
                        DisplayDocument.Display.GetButtonFromID(id);
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.ShowException(ex);
                    }
                }
                // Cleared so buttons are not visited again by a later SetEditPage line.
                _openEditButtons.Clear();
                return true;
            }
            else if (string.Compare(command, "TextFiles.SaveChanges", true) == 0)
            {
                // SaveChanges and DiscardChanges are accepted without output.
                return true;
            }
            else if (string.Compare(command, "TextFiles.DiscardChanges", true) == 0)
            {
                return true;
            }
            else if (string.Compare(command, "TextFiles.New", true) == 0)
            {
                if (converter.Source == CommandConverterSource.MessageGroup)
                {
                    converter.AddCommand("{D85F8111-9F05-4fbc-AABB-97678A81D412}");
                    IDisplayObject displayButton = (IDisplayObject)converter.DisplayButton;
                    // The ID of the button being converted is kept, so a later
                    // TextFiles.SetEditPage line can visit it.
                    _openEditButtons.Add(displayButton.ID);
                }
                return true;
            }
            else if (string.Compare(command, "TextFiles.Open", true) == 0)
            {
                if (converter.Source == CommandConverterSource.MessageGroup)
                {
                    converter.AddCommand("{1F82C378-70FC-4128-89C1-A523B3EB7E63}");
                    IDisplayObject displayButton = (IDisplayObject)converter.DisplayButton;
                    // Kept for a later TextFiles.SetOpenPage line, which walks and clears this
                    // list.
                    _quitCommandButtons.Add(displayButton.ID);
                }
                return true;
            }
            else if (string.Compare(command, "TextFiles.Quit", true) == 0)
            {

                if (converter.Source == CommandConverterSource.MessageGroup)
                {
                    // Quit becomes a command with GoToPreviousDisplay set to "true".
                    converter.AddCommandWithParameter("{5BDA1C67-7BF3-468a-AF7E-074F4641B061}", "GoToPreviousDisplay", "true");
                }
                return true;
            }
            else if (string.Compare(command, "TextFiles.EditSelectedTextFile", true) == 0)
            {
                if (converter.Source == CommandConverterSource.MessageGroup)
                {
                    converter.AddCommand("{6B74FE0C-922A-4564-8E5D-A96210C16D5F}");
                    // ConnectedMessageWindow "0" is added right after the command, as the legacy
                    // New and Open branches below also do.
                    converter.AddParameter("ConnectedMessageWindow", "0");
                    IDisplayObject displayButton = (IDisplayObject)converter.DisplayButton;
                    _openEditButtons.Add(displayButton.ID);
                }
                return true;
            }
            else if (string.Compare(command, "TextFiles.RegisterSelectedTextFileNameObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.BasicControls)
                {
                    // The name, scroll-status and content objects register with false, unlike the
                    // list button, which passes true.
                    converter.RegisterCommandToButtonType(parser.GetStringParameter(0), SelectedTextFileNameButtonType.ButtonTypeID, false);
                }
                return true;
            }
            else if (string.Compare(command, "TextFiles.RegisterScrollStatusTextFileListObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.BasicControls)
                {
                    converter.RegisterCommandToButtonType(parser.GetStringParameter(0), TextFilesScrollStatusButtonType.ButtonTypeID, false);
                }
                return true;
            }
            else if (string.Compare(command, "TextFiles.RegisterSelectedTextFileContentObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.BasicControls)
                {
                    converter.RegisterCommandToButtonType(parser.GetStringParameter(0), SelectedTextFileContentButtonType.ButtonTypeID, false);
                }
                return true;
            }
            else if (string.Compare(command, "TextFiles.DeleteSelectedTextFile", true) == 0)
            {
                if (converter.Source == CommandConverterSource.MessageGroup)
                {
                    converter.AddCommand("{7FE99F4C-45FE-4528-82B3-F68C8A67B18F}");
                }
                return true;
            }
            else if (string.Compare(command, "TextFiles.ScrollSelectedTextFileContentDown", true) == 0)
            {
                if (converter.Source == CommandConverterSource.MessageGroup)
                {
                    converter.AddCommandWithParameter("{29E88568-1587-43d9-B4A4-BE2409759D54}", "ScrollDirection", "1");
                }
                return true;
            }
            else if (string.Compare(command, "TextFiles.ScrollSelectedTextFileContentUp", true) == 0)
            {
                if (converter.Source == CommandConverterSource.MessageGroup)
                {
                    converter.AddCommandWithParameter("{29E88568-1587-43d9-B4A4-BE2409759D54}", "ScrollDirection", "0");
                }
                return true;
            }
            else if (string.Compare(command, "TextFiles.SetSelectedColor", true) == 0)
            {
                // FromHexRGB turns the first parameter into a Color. ToWin32 packs it as red |
                // green<<8 | blue<<16, so pure red becomes 255 and pure blue becomes 16711680,
                // stored as decimal text.
                Color textFileListColor = V3ColorTranslator.FromHexRGB(parser.GetStringParameter(0));
                int win32TextFileListColor = ColorTranslator.ToWin32(textFileListColor);

                // BasicControls stores the color as a page property, and Display stores it as a
                // display property. Any other Source converts nothing, but the branch still
                // returns true.
                if (converter.Source == CommandConverterSource.BasicControls)
                {
                    converter.AddPluginPropertyToPage("{E53D3950-D123-42e2-9480-C509D05967A3}", win32TextFileListColor.ToString());
                }
                else if (converter.Source == CommandConverterSource.Display)
                {
                    converter.AddPluginPropertyToDisplay("{E53D3950-D123-42e2-9480-C509D05967A3}", win32TextFileListColor.ToString());
                }
                return true;
            }
            else if (string.Compare(command, "TextFiles.SetSelectedBGColor", true) == 0)
            {
                // Same color conversion as SetSelectedColor, but stored under the other property
                // ID.
                Color textFileListColor = V3ColorTranslator.FromHexRGB(parser.GetStringParameter(0));
                int win32TextFileListColor = ColorTranslator.ToWin32(textFileListColor);

                if (converter.Source == CommandConverterSource.BasicControls)
                {
                    converter.AddPluginPropertyToPage("{1B72D8D7-BA29-4724-AA62-5CEC732EEA4D}", win32TextFileListColor.ToString());
                }
                else if (converter.Source == CommandConverterSource.Display)
                {
                    converter.AddPluginPropertyToDisplay("{1B72D8D7-BA29-4724-AA62-5CEC732EEA4D}", win32TextFileListColor.ToString());
                }
                return true;
            }

                //  4.8 - backward compatibility for deprecated commands
            else if (string.Compare(command, "NewSDpro", true) == 0)
            {
                // The deprecated commands below emit output whatever the Source is. Here the
                // parameter askforsave is added as "True", since bool.ToString capitalises it.
                converter.AddCommand("{D85F8111-9F05-4fbc-AABB-97678A81D412}");
                converter.AddParameter("askforsave", true.ToString());
                converter.AddParameter("ConnectedMessageWindow", "0");
                return true;

            }
            else if (string.Compare(command, "OpenSDpro", true) == 0)
            {
                // Open gets the same askforsave "True" and ConnectedMessageWindow "0" parameters
                // as New.
                converter.AddCommand("{1F82C378-70FC-4128-89C1-A523B3EB7E63}");
                converter.AddParameter("askforsave", true.ToString());
                converter.AddParameter("ConnectedMessageWindow", "0");
                return true;
            }
            else if (string.Compare(command, "SaveSDpro", true) == 0)
            {
                converter.AddCommand("{7B28384A-FB17-4a16-AF30-13789C605BEA}");
                return true;
            }
            else if (string.Compare(command, "SaveAsSDpro", true) == 0)
            {
                converter.AddCommand("{8E4E7292-8A19-4eb2-B5F3-CDEECDFE59D8}");
                return true;
            }
            else if (string.Compare(command, "OkSDpro", true) == 0)
            {
                converter.AddCommand("{6B6AFA53-502C-4af6-B9BE-0EAA1BAC1A3A}");
                return true;
            }
            else if (string.Compare(command, "CancelSDpro", true) == 0)
            {
                converter.AddCommand("{CABC4DBF-9D46-4724-9BC8-49BC5364DE2A}");
                return true;
            }
            else if (string.Compare(command, "DeleteSDpro", true) == 0)
            {
                converter.AddCommand("{7FE99F4C-45FE-4528-82B3-F68C8A67B18F}");
                return true;
            }

            // False tells the caller the line is not a TextFiles command, so another handler may
            // take it.
            return false;
        }

        /// <summary>
        /// Overridden UserSettings method.
        /// </summary>
        public override List<PluginUserSetting> UserSettings()
        {
            // Without a display document no folder can be resolved, so null is returned.
            if (DisplayDocument != null)
            {

                
                List<PluginUserSetting> userSettings = new List<PluginUserSetting>();
                PluginUserSetting pluginUserSettings = new PluginUserSetting(TextFilesResource.TextFilesUserSettingsName, TextFilesResource.TextFilesUserSettingsDescription, 1);

                // TextFiles folder of the active user

                string tfiles = this.GetTextFilesDirectory();

                if (Directory.Exists(tfiles))
                {
                    // GetFiles lists only files directly in the folder, so a folder holding only
                    // subfolders counts as empty and is not reported.
                    string[] filelist = Directory.GetFiles(tfiles);

                    if (filelist.Length > 0)
                    {
                        pluginUserSettings.AddUserSettingsPath(tfiles, true, false);
                    }
                }
                

                // The count is non-zero only when the path above was added. When there is nothing
                // to report, callers get null instead of an empty list.
                if (pluginUserSettings.GetUserSettingsCount() > 0)
                {
                    userSettings.Add(pluginUserSettings);
                    return userSettings;
                }
                else
                {
                    return null;
                }
            }

            return null;
        }

        #endregion
    }

}
