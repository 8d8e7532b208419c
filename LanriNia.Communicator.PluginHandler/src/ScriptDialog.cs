/*
 * Exposes the plugin system to a COM host: it finds and loads plugin assemblies, flattens their
 * commands, button types, variables, properties and templates into shared lists, and answers the
 * host's lookups and edit dialogs from those lists. The first SetDisplayDocument call drives
 * loading. It uses a cached plugin list when a shared settings flag allows it and adds content
 * bundle assemblies each time, then builds the script executor and the two editors around the
 * shared lists. Many other methods forward to those helpers or loop over plugins, reporting a
 * plugin's exception to the user and going on with the rest. The host passes data in through
 * clear-then-add calls and reads results back through count-then-index getters. A nested handler
 * hands each plugin the same shared lists and access to global variables.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.Metrics;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginHandler.Properties;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.DotNet;
using LanriNia.Communicator.Utilities.Logger;
using LanriNia.Communicator.Utilities.Win32;
using LanriNia.Communicator.VariablePlugin;
using VSCommunicatorLib;
using ScriptCommand = LanriNia.Communicator.PluginBase.ScriptCommand;

namespace LanriNia.Communicator.PluginHandler
{
    /// <summary>
    /// Exposed to COM with a fixed class GUID and ProgID; AutoDispatch gives late-bound clients a
    /// dispatch interface, and IScriptDialog is the default interface.
    /// </summary>
    [Guid("D826E376-07C4-46D4-852E-7AAA11B04F39")]
    [ComDefaultInterface(typeof (IScriptDialog))]
    [ProgId("LanriNia.Communicator.PluginHandler.ScriptDialog.IScriptDialog")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class ScriptDialog : IScriptDialog
    {
        #region Private fields
        /// <summary>
        /// Runs scripts against the shared _commands list; created only in the private
        /// SetDisplayDocument, so it stays null until the first document arrives.
        /// </summary>
        private ScriptExecutor _scriptExecuter;
        /// <summary>
        /// Edits command lists for the host; like the executor it is created once, during the first
        /// document setup.
        /// </summary>
        private ScriptEditor _scriptEditor;
        private ButtonTypeEditor _buttonTypeEditor;
        private PluginHandler _pluginHandler;
        /// <summary>
        /// Guards the one-time plugin load; set only after the executor and both editors exist.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Current document; cleared when the host passes a null document.
        /// </summary>
        private DisplayDocument _dispDoc;

        #endregion



        #region Private Methods

       /// <summary>
       /// One-time setup. The order matters: culture, handler, plugin load, handler assignment,
       /// list rebuilds, then the helpers that keep references to those lists.
       /// </summary>
       private void SetDisplayDocument(DisplayDocument displayDocument)
        {
            var watch = Stopwatch.StartNew();
            Logger.Global.Info("Begin: Initializeing Plugins.");

            _dispDoc = displayDocument;
            // Set before plugins load, so resource texts read while loading, such as the progress
            // messages, use the program language.
            SetThreadLanguage(displayDocument);

            // The handler reads this dialog's lists directly, so it must exist before
            // SetPluginHandlerPointer hands it to each plugin.
            _pluginHandler = new PluginHandler(this);

            LoadPlugins(displayDocument, false);

            SetPluginHandlerPointer();
            // The rebuilds copy each plugin's items into flat lists and must run after
            // LoadPlugins. They also have to run before the executor and editors are built,
            // because those receive references to these lists.
            RebuildCommandList();
            RebuildButtonTypeList();
            RebuildVariableList();
            RebuildPluginPropertyList();
            RebuildPluginButtonTemplatesList();


            // _commands is passed by ref. The rebuild methods clear and refill the same list
            // instance instead of assigning a new one, so a reference taken here stays current.
            _scriptExecuter = new ScriptExecutor(ref _commands, _dispDoc, 1);
            _scriptEditor = new ScriptEditor(ref _commands, _dispDoc);
            _buttonTypeEditor = new ButtonTypeEditor(ref _buttonTypes);
            _initialized = true;

            Logger.Global.Info("End: initializing plugins. (took " + watch.ElapsedMilliseconds + "ms)");
        }

        /// <summary>
        /// Changes the UI culture of the calling thread only. Language values without a case, and
        /// the default branch, leave the thread's culture as it was.
        /// </summary>
        private static void SetThreadLanguage(DisplayDocument displayDocument)
        {
            switch(displayDocument.Application.ProgramLanguage)
            {
                case Language.de:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de-DE");
                    break;
                case Language.nl:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("nl");
                    break;
                case Language.nb:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("nb-NO");
                    break;
                case Language.da:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("da");
                    break;
                case Language.sv:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("sv");
                    break;
                case Language.fr:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("fr-FR");
                    break;
                case Language.es_mx:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es-MX");
                    break;
                case Language.fi:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("fi");
                    break;
                case Language.ja:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ja");
                    break;
                case Language.en_gb:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-gb");
                    break;
                case Language.pt_br:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("pt-br");
                    break;
                case Language.it:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("it-IT");
                    break;
                case Language.zh_hans:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-Hans");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Every loaded plugin gets the same handler instance, through which plugins reach the
        /// shared lists of this dialog.
        /// </summary>
        private void SetPluginHandlerPointer()
        {
            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                plugin.PluginHandler = _pluginHandler;
            }
        }
        #endregion

        #region IScriptDialog Members

        /// <summary>
        /// The script executor calls below forward directly, so they work only after the first
        /// SetDisplayDocument has created _scriptExecuter.
        /// </summary>
        public void ClearExecuteScript()
        {
            _scriptExecuter.ClearExecuteScript();
        }

        public void AddCommand(string id)
        {
            _scriptExecuter.AddCommand(id);
        }

        public void AddCommandProperty(string name, string value)
        {
            _scriptExecuter.AddCommandProperty(name, value);
        }

        /// <summary>
        /// An exception from the run is reported to the user twice, once through the exception
        /// handler and once as a message box with its message. Nothing propagates to the COM
        /// caller.
        /// </summary>
        public void ExcecuteScript()
        {
            try
            {
                _scriptExecuter.ExcecuteScript();
            }
            catch (Exception generalException)
            {
                ExceptionHandler.ShowException(generalException);
                CommunicatorMessageBox.Show("", generalException.Message);
            }
        }

        /// <summary>
        /// Linear scan with a case-sensitive ordinal Equals; the first command with the ID wins and
        /// null means no match. Example: Speak does not match speak.
        /// </summary>
        public IPluginCommand GetCommand(string commandId)
        {
            foreach (IPluginCommand command in _commands)
            {
                if (command.ID.Equals(commandId))
                {
                    return command;
                }
            }
            return null;
        }

        /// <summary>
        /// This and the next two lookups turn an unknown ID into an empty string rather than null.
        /// </summary>
        public string GetCommandNameById(string id)
        {
            IPluginCommand command = GetCommand(id);
            if (command != null)
            {
                return command.Name;
            }
            return String.Empty;
        }

        public string GetCommandGroupeById(string id)
        {
            IPluginCommand command = GetCommand(id);
            if (command != null)
            {
                return command.GroupName;
            }
            return String.Empty;
        }

        public string GetCommandDescriptionById(string id)
        {
            IPluginCommand command = GetCommand(id);
            if (command != null)
            {
                return command.Description;
            }
            return String.Empty;
        }

        /// <summary>
        /// _propertyList holds the name/value pairs that UpdateButtonType and
        /// UpdateButtonTypeSetupView pass to the button type. Clear it, add the pairs, then call an
        /// update.
        /// </summary>
        public void ClearParameters()
        {
            _propertyList.Clear();
        }

        public void AddParameter(string name, string value)
        {
            _propertyList.Add(new PropertyClass(name, value));
        }

        /// <summary>
        /// The editor calls below forward to _scriptEditor, which exists only after the first
        /// document setup.
        /// </summary>
        public void ClearEditCommands()
        {
            _scriptEditor.ClearEditCommands();
        }

        public void AddEditCommand(string commandId)
        {
            _scriptEditor.AddEditCommand(commandId);
        }

        public void AddEditParameter(string name, string value)
        {
            _scriptEditor.AddEditParameter(name, value);
        }

        public string GetCommandDetails()
        {
            return _scriptEditor.GetCommandDetails();
        }

        /// <summary>
        /// Settings folder and selected button type come from SetSettingsFolder and
        /// SetSelectedButtonType; if those were never called, empty strings are passed. The plugin
        /// collection goes by ref.
        /// </summary>
        public bool ShowEditDialog(string dialogText, bool buttonEdit, bool smallDialog)
        {
            return _scriptEditor.ShowEditDialog(
                dialogText, buttonEdit, smallDialog, _settingsFolder, _selectedButtonType, ref _pluginCollection);
        }

        public bool ShowCommandPropertiesDialog()
        {
            return _scriptEditor.ShowCommandPropertiesDialog();
        }

        public int GetEditCommandCount()
        {
            return _scriptEditor.GetEditCommandCount();
        }

        public string GetEditCommand(int commandIndex)
        {
            return _scriptEditor.GetEditCommand(commandIndex);
        }

        public int GetEditParameterCount(int commandIndex)
        {
            return _scriptEditor.GetEditParameterCount(commandIndex);
        }

        public bool GetEditParameter(int commandIndex, int parameterIndex, out string name, out string value)
        {
            return _scriptEditor.GetEditParameter(commandIndex, parameterIndex, out name, out value);
        }

        public int ValidateScriptCommands()
        {
            return _scriptEditor.ValidateScriptCommands();
        }

        /// <summary>
        /// Only the first button type whose ID matches exactly is updated. A design exception shows
        /// just its message, and any other exception goes to the handler. Neither reaches the
        /// caller, and each path ends the search.
        /// </summary>
        public void UpdateButtonType(string buttonTypeId, int buttonId)
        {
            foreach (IPluginButtonType buttonType in _buttonTypes)
            {
                if (buttonType.ID.Equals(buttonTypeId))
                {
                    try
                    {
                        buttonType.UpdateButton(buttonId, _propertyList);
                        break;
                    }
                    catch (DisplayDesignException pluginDesignException)
                    {
                        CommunicatorMessageBox.Show("", pluginDesignException.Message);
                        break;
                    }
                    catch (Exception exception)
                    {
                        ExceptionHandler.ShowException(exception);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike UpdateButtonType, exceptions from the setup view update are not caught here and
        /// reach the caller; only the first matching type is updated.
        /// </summary>
        public void UpdateButtonTypeSetupView(string buttonTypeId, int buttonId)
        {
            foreach (IPluginButtonType buttonType in _buttonTypes)
            {
                if (buttonType.ID.Equals(buttonTypeId))
                {
                    buttonType.UpdateButtonSetupView(buttonId, _propertyList);
                    break;
                }
            }
        }

        /// <summary>
        /// The button type editor calls below forward to _buttonTypeEditor, created during the
        /// first document setup.
        /// </summary>
        public void SetButtonType(string currentButtonType)
        {
            _buttonTypeEditor.SetButtonType(currentButtonType);
        }

        public bool EditButtonHasProperties()
        {
            return _buttonTypeEditor.EditButtonHasProperties();
        }

        public void ClearButtonTypeParameters()
        {
            _buttonTypeEditor.ClearButtonTypeParameters();
        }

        public void AddEditButtonTypeParameter(string name, string value)
        {
            _buttonTypeEditor.AddEditButtonTypeParameter(name, value);
        }

        /// <summary>
        /// Passes the plugin collection and the edit-command list by ref together with the settings
        /// folder set earlier.
        /// </summary>
        public bool ShowEditButtonTypeDialog()
        {
            return _buttonTypeEditor.ShowEditButtonTypeDialog(_settingsFolder, ref _pluginCollection, ref _editCommands);
        }

        public bool ShowEditButtonPropertiesDialog()
        {
            return _buttonTypeEditor.ShowEditButtonPropertiesDialog();
        }

        public string GetButtonType()
        {
            return _buttonTypeEditor.GetButtonType();
        }

        public int GetEditButtonTypeParameterCount()
        {
            return _buttonTypeEditor.GetEditButtonTypeParameterCount();
        }

        public bool GetEditButtonTypeParameter(int parameterIndex, out string name, out string value)
        {
            return _buttonTypeEditor.GetEditButtonTypeParameter(parameterIndex, out name, out value);
        }

        public string GetButtonTypeNameById(string id)
        {
            return _buttonTypeEditor.GetButtonTypeNameById(id);
        }

        public string GetButtonTypeGroupById(string id)
        {
            return _buttonTypeEditor.GetButtonTypeGroupById(id);
        }

        public string GetButtonTypeSubGroupById(string id)
        {
            return _buttonTypeEditor.GetButtonTypeSubGroupById(id);
        }

        public string GetButtonTypeDescriptionById(string id)
        {
            return _buttonTypeEditor.GetButtonTypeDescriptionById(id);
        }

        /// <summary>
        /// Entry point for the host's document. The first call also performs the whole plugin load.
        /// </summary>
        public void SetDisplayDocument(object displayDocument)
        {
            var dispDoc = (DisplayDocument)displayDocument;
            // Only the first call loads plugins and builds the lists; later calls just pass the
            // new document on.
            if (!_initialized)
            {
                SetDisplayDocument(dispDoc);
            }
            // Every plugin gets the document. A failure in one is shown and the remaining plugins
            // still receive it.
            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                try
                {
                    plugin.SetDisplayDocument(dispDoc);
                }
                catch (Exception exception)
                {
                    ExceptionHandler.ShowException(exception);
                }
            }
            // A null document detaches the executor and editor and drops this class's reference.
            // The forced collection and the wait for finalizers make pending finalizers run before
            // this call returns.
            if (displayDocument == null)
            {
                if (_scriptExecuter != null)
                {
                    _scriptExecuter.SetDisplayDocument(null);
                }
                if (_scriptEditor != null)
                {
                    _scriptEditor.SetDisplayDocument(null);
                }
                _dispDoc = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }


        /// <summary>
        /// Returns false both for a button type that is not a list and for an unknown ID.
        /// </summary>
        public bool IsListButtonType(string buttonTypeId)
        {
            foreach (IPluginButtonType buttonType in _buttonTypes)
            {
                if (buttonType.ID.Equals(buttonTypeId))
                {
                    return buttonType.IsList;
                }
            }
            return false;
        }

        /// <summary>
        /// Broadcast to all plugins in load order; one plugin's exception is shown and the loop
        /// goes on.
        /// </summary>
        public void Notify(int notifyId, string extraInformation)
        {
            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                try
                {
                    plugin.Notify(notifyId, extraInformation);
                }
                catch (DisplayDesignException pluginDesignException)
                {
                    CommunicatorMessageBox.Show("", pluginDesignException.Message);
                }
                catch (Exception exception)
                {
                    ExceptionHandler.ShowException(exception);
                }
            }
        }

        /// <summary>
        /// A design exception is shown and the loop continues. Any other exception is shown and
        /// rethrown, so the plugins after it are not asked to prepare.
        /// </summary>
        public void PrepareSwitchUser()
        {
            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                try
                {
                    plugin.PrepareSwitchUser();
                }
                catch (DisplayDesignException pluginDesignException)
                {
                    CommunicatorMessageBox.Show("", pluginDesignException.Message);
                }
                catch (Exception exception)
                {
                    ExceptionHandler.ShowException(exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// Tells each plugin about the login, timing the whole call and each plugin separately
        /// through nested StopWatchLogger operations.
        /// </summary>
        public void UserLoggedIn(string userName, object displayDocument)
        {
            StopWatchLogger.StartOperation("UserLoggedIn");

            VSCommunicatorLib.StartupInfo startupInfo  = null;
            // Startup progress is touched only on the first login and only when a document is
            // given; later logins leave startupInfo null.
            if (_firstLogin && displayDocument != null)
            {
                var displayDoc = (VSCommunicatorLib.DisplayDocument)displayDocument;
                
                startupInfo = displayDoc.Application.Tools.StartupInfo;
            }


            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                try
                {
                    if (_firstLogin)
                    {
                        if (startupInfo != null)
                        {
                            // The same login text is set again before each plugin runs while the
                            // startup window is in use.
                            startupInfo.UpdateProgressText(Resources.LoginUser);
                        }
                    }

                    StopWatchLogger.StartOperation("UserLoggedIn for " + plugin.Name);

                    plugin.UserLoggedIn(userName);

                    StopWatchLogger.StopOperation();
                }
                catch (DisplayDesignException pluginDesignException)
                {
                    CommunicatorMessageBox.Show("", pluginDesignException.Message);
                }
                catch (Exception exception)
                {
                    ExceptionHandler.ShowException(exception);
                }
            }

            // Login metrics are stored after all plugins have been told, on every login that comes
            // with a document.
            LogUserLoggedIn(displayDocument);


            // Cleared after the loop; because plugin exceptions are caught above, any completed
            // call ends the first-login phase.
            _firstLogin = false;
            
            StopWatchLogger.StopOperation();
        }

        /// <summary>
        /// Records the selected speech voice and the input mode as metrics. With no document
        /// nothing is stored, and a blank voice name is replaced by a fixed text so the key is
        /// still written.
        /// </summary>
        private static void LogUserLoggedIn(object displayDocument)
        {
            if (displayDocument != null)
            {
                var document = (VSCommunicatorLib.DisplayDocument) displayDocument;
                VSCommunicatorLib.InputMode inputMode = document.Application.ActiveUser.UserOptions.GeneralOptions.InputMode;
                int sapiSelectedIndex = document.Application.Tools.SpeechController.SapiSelectedIndex;
                string tsSelectedVoice = document.Application.Tools.SpeechController.GetSapiEnginName(sapiSelectedIndex);
                if (String.IsNullOrWhiteSpace(tsSelectedVoice))
                {
                    tsSelectedVoice = "Metrics: Unable to get voice name";
                }

                MetricsSingleton.Instance.StoreKeyValue(true, "SelectedVoice", tsSelectedVoice);
                MetricsSingleton.Instance.StoreKeyValue(true, "InputMode", inputMode.ToString());
            }
        }

        /// <summary>
        /// The first variable with the exact ID receives the content; an unknown ID leaves
        /// everything unchanged.
        /// </summary>
        public void PutContentIntoVariable(string variableId, string content)
        {
            foreach (IPluginVariable pluginVariable in _variableList)
            {
                if (pluginVariable.ID.Equals(variableId))
                {
                    pluginVariable.SetValue(content, false);
                    return;
                }
            }
        }

        /// <summary>
        /// An unknown ID gives an empty string, the same result as a variable whose value is empty.
        /// </summary>
        public string GetContentFromVariable(string variableId)
        {
            foreach (IPluginVariable pluginVariable in _variableList)
            {
                if (pluginVariable.ID.Equals(variableId))
                {
                    return pluginVariable.GetValue(false);
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Counts plugins whose ShowConfigure is true; GetConfigureDetails indexes into that same
        /// filtered list.
        /// </summary>
        public int GetShowConfigureNumber()
        {
            return GetConfigurePlugins().Count;
        }

        /// <summary>
        /// The filtered list keeps load order. Example: with plugins A (configurable), B (not) and
        /// C (configurable), index 1 gives C. Index 2 or -1 returns false with empty strings.
        /// </summary>
        public bool GetConfigureDetails(int index, out string pluginId, out string menuItemText)
        {
            List<IPlugin> configList = GetConfigurePlugins();
            if ((index >= 0) && (index < configList.Count))
            {
                pluginId = configList[index].ID;
                menuItemText = configList[index].ConfigureText;
                return true;
            }
            pluginId = String.Empty;
            menuItemText = String.Empty;

            return false;
        }

        /// <summary>
        /// Only plugins that offer configuration can be opened this way; the first exact ID match
        /// is used and an unknown ID does nothing.
        /// </summary>
        public void ShowConfigure(string pluginId)
        {
            List<IPlugin> configList = GetConfigurePlugins();
            foreach (IPlugin plugin in configList)
            {
                if (plugin.ID.Equals(pluginId))
                {
                    plugin.ShowConfigureDialog();
                    break;
                }
            }
        }

        /// <summary>
        /// Case-insensitive search through every plugin's button types; returns the ID of the first
        /// plugin owning a match. For example mytype finds a type declared as MyType. No match
        /// gives an empty string.
        /// </summary>
        public string GetPluginIdFromButtonId(string buttonId)
        {
            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                foreach (IPluginButtonType pluginButtonType in plugin.ButtonTypes)
                {
                    if (String.Compare(pluginButtonType.ID, buttonId, true) == 0)
                    {
                        return plugin.ID;
                    }
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Case-insensitive comparison; the first match wins and an unknown ID gives an empty
        /// string.
        /// </summary>
        public string GetPluginNameFromId(string pluginId)
        {
            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                if (String.Compare(pluginId, plugin.ID, true) == 0)
                {
                    return plugin.Name;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// The first case-insensitive match decides; a matching plugin with zero properties and an
        /// unknown plugin both give false.
        /// </summary>
        public bool HasPluginProperties(string pluginId)
        {
            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                if (String.Compare(plugin.ID, pluginId, true) == 0)
                {
                    if (plugin.PluginProperties.Count > 0)
                    {
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// The caller fills three working lists before ShowPluginPropertyForPlugin: values for the
        /// current page, for the display and for all pages.
        /// </summary>
        public void ClearPageProperties()
        {
            _propertyValuesPage.Clear();
        }

        public void ClearDisplayProperties()
        {
            _propertyValuesDisplay.Clear();
        }
         
        public void ClearPagePropertiesAllePages() 
        {
            _pagePropertiesAllPages.Clear();
        }


        public void AddDisplayPropertyValue(string id, string value)
        {
            _propertyValuesDisplay.Add(new PluginPropertyValue(id, value));
        }

        public void AddPropertyValueAllPages(string id, string value) 
        {
            _pagePropertiesAllPages.Add(new PluginPropertyValue(id, value));
        }


        public void AddPagePropertyValue(string id, string value)
        {
            _propertyValuesPage.Add(new PluginPropertyValue(id, value));
        }

        /// <summary>
        /// If several plugins match the ID, the last one wins. The dialog changes the three working
        /// lists in place.
        /// </summary>
        public bool ShowPluginPropertyForPlugin(string pluginId)
        {
            IPlugin plugin = null;
            foreach (IPlugin p in _pluginCollection.GetPlugins())
            {
                if (String.Compare(p.ID, pluginId, true) == 0)
                {
                    plugin = p;
                }
            }
            if (plugin != null)
            {
                bool result = plugin.ShowPropertySettingsDialog(
                    _propertyValuesPage, _propertyValuesDisplay, _pagePropertiesAllPages);
                if (result)
                {
                    // These assign references, so each saving list becomes the same object as its
                    // working list. A later Clear or Add call on the working list therefore also
                    // changes what the saving getters return.
                    _pageProperiesForSaving = _propertyValuesPage;
                    _displayProperiesForSaving = _propertyValuesDisplay;
                    _pagePropertiesAllPagesForSaving = _pagePropertiesAllPages;
                    return true;
                }
                // When the dialog is not confirmed, the saving lists keep whatever they referred
                // to before.
                return false;
            }
            return false;
        }

        /// <summary>
        /// These counts bound the indexes for the matching getters below.
        /// </summary>
        public int GetAllPagePropertiesCount()
        {
            return _pagePropertiesAllPagesForSaving.Count;
        }

        public int GetPagePropertiesForSavingCount()
        {
            return _pageProperiesForSaving.Count;
        }

        public int GetDisplayPropertiesForSavingCount()
        {
            return _displayProperiesForSaving.Count;
        }

        /// <summary>
        /// An index at or past the end yields two empty strings instead of throwing.
        /// </summary>
        public void GetPageAllProperty(int index, out string id, out string value)
        {
            if (index < _pagePropertiesAllPagesForSaving.Count)
            {
                PluginPropertyValue pluginPropertyValue = _pagePropertiesAllPagesForSaving[index];
                id = pluginPropertyValue.Id;
                value = pluginPropertyValue.Value;
            }
            else
            {
                id = String.Empty;
                value = String.Empty;
            }    
        }

        public void GetPageProperty(int index, out string id, out string value)
        {
            if (index < _pageProperiesForSaving.Count)
            {
                PluginPropertyValue pluginPropertyValue = _pageProperiesForSaving[index];
                id = pluginPropertyValue.Id;
                value = pluginPropertyValue.Value;
            }
            else
            {
                id = String.Empty;
                value = String.Empty;
            }
        }

        public void GetDisplayProperty(int index, out string id, out string value)
        {
            if (index < _displayProperiesForSaving.Count)
            {
                PluginPropertyValue pluginPropertyValue = _displayProperiesForSaving[index];
                id = pluginPropertyValue.Id;
                value = pluginPropertyValue.Value;
            }
            else
            {
                id = String.Empty;
                value = String.Empty;
            }
        }

        /// <summary>
        /// _templates spans all plugins in load order, so indexes count across plugins. With two
        /// plugins holding 3 and 2 templates, index 3 is the second plugin's first template.
        /// </summary>
        public int GetTemplateCount()
        {
            return _templates.Count;
        }

        /// <summary>
        /// Button type ID and counts start as empty and 0, and stay so when the template has no
        /// button type or no commands. commandPropertiesCount receives the number of commands,
        /// which bounds the command index in the getters below.
        /// </summary>
        public void GetDataFromTemplate(int templateGlobalIndex, out string name, out string description,
            out string group, out string buttonTypeId,
            out int buttonTypePropertiesCount, out int commandPropertiesCount)
        {
            buttonTypeId = String.Empty;
            buttonTypePropertiesCount = 0;
            commandPropertiesCount = 0;

            // The index must lie in 0 to GetTemplateCount() minus 1; the list indexer throws
            // otherwise.
            IPluginButtonTemplate template = _templates[templateGlobalIndex];

            if (template.HasButtonType)
            {
                buttonTypeId = template.ButtonType.ID;
                buttonTypePropertiesCount = template.ButtonType.ButtonTypeProperties.Count;
            }
            if (template.HasCommands)
            {
                commandPropertiesCount = template.Commands.Count;
            }

            name = template.Name;
            description = template.Description;
            group = template.GroupName;
        }

        /// <summary>
        /// Expects a template that has a button type, and a property index below the count
        /// GetDataFromTemplate reported.
        /// </summary>
        public void GetTemplatesBtProperty(int templateGlobalIndex, int buttonTypePropertyIndex,
            out string propertyName, out string propertyValue)
        {
            propertyName = _templates[templateGlobalIndex].ButtonType.ButtonTypeProperties[buttonTypePropertyIndex].
                Name;
            propertyValue =
                _templates[templateGlobalIndex].ButtonType.ButtonTypeProperties[buttonTypePropertyIndex].Value;
        }

        /// <summary>
        /// The command index ranges below the command count GetDataFromTemplate reported.
        /// </summary>
        public string GetTemplatesCommandId(int globalTemplateIndex, int templatesCommandIndex)
        {
            return _templates[globalTemplateIndex].Commands[templatesCommandIndex].ID;
        }

        public int GetTemplatesCommandPropertyCount(int templateGlobalIndex, int templateCommandIndex)
        {
            return _templates[templateGlobalIndex].Commands[templateCommandIndex].CommandProperties.Count;
        }

        /// <summary>
        /// Both indexes must be in range; the property index is bounded by
        /// GetTemplatesCommandPropertyCount.
        /// </summary>
        public void GetTemplatesCommandProperty(int templateGlobalIndex, int templateCommandIndex,
            int templateCommandProperyIndex, out string propertyName, out string propertyValue)
        {
            propertyName = _templates[templateGlobalIndex].Commands[templateCommandIndex].CommandProperties[
                templateCommandProperyIndex
                ].Name;
            propertyValue = _templates[templateGlobalIndex].Commands[templateCommandIndex].CommandProperties[
                templateCommandProperyIndex
                ].Value;
        }

        /// <summary>
        /// Offers the line to each plugin in load order. The first plugin that returns true ends
        /// the search, and a plugin that throws is reported by message and skipped.
        /// </summary>
        public bool ConvertCommand(string line)
        {
            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                try
                {
                    if (plugin.ConvertCommand(line))
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    CommunicatorMessageBox.Show("", ex.Message);
                }
            }
            return false;

        }

        /// <summary>
        /// Stored for ShowEditDialog and ShowEditButtonTypeDialog.
        /// </summary>
        public void SetSettingsFolder(string settingsFolder)
        {
            _settingsFolder = settingsFolder;
        }

        public void SetSelectedButtonType(string selectedButtonType)
        {
            _selectedButtonType = selectedButtonType;
        }

        #endregion

        /// <summary>
        /// Builds a new list on each call from plugins with ShowConfigure set, keeping load order.
        /// </summary>
        private List<IPlugin> GetConfigurePlugins()
        {
            var collection = new List<IPlugin>();
            List<IPlugin> pluginList = _pluginCollection.GetPlugins();
            for (int i = 0; i < pluginList.Count; i++)
            {
                if (pluginList[i].ShowConfigure)
                {
                    collection.Add(pluginList[i]);
                }
            }
            return collection;
        }

        /// <summary>
        /// Each rebuild clears and refills the existing list in plugin load order, then each
        /// plugin's own order. Duplicate IDs across plugins are kept, and the ID lookups in this
        /// class stop at the earliest.
        /// </summary>
        private void RebuildCommandList()
        {
            _commands.Clear();
            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                foreach (IPluginCommand pluginCommand in plugin.Commands)
                {
                    _commands.Add(pluginCommand);
                }
            }
        }

        private void RebuildButtonTypeList()
        {
            _buttonTypes.Clear();
            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                foreach (IPluginButtonType newType in plugin.ButtonTypes)
                {
                    _buttonTypes.Add(newType);
                }
            }
        }

        private void RebuildVariableList()
        {
            _variableList.Clear();
            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                foreach (IPluginVariable v in plugin.Variables)
                {
                    _variableList.Add(v);
                }
            }
        }

        private void RebuildPluginPropertyList()
        {
            _pluginProperties.Clear();
            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                foreach (IPluginProperty pluginProperty in plugin.PluginProperties)
                {
                    _pluginProperties.Add(pluginProperty);
                }
            }
        }

       /// <summary>
       /// The order built here defines the global template index used by the template getters.
       /// </summary>
       private void RebuildPluginButtonTemplatesList()
        {
            _templates.Clear();
            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                foreach (IPluginButtonTemplate template in plugin.Templates)
                {
                    _templates.Add(template);
                }
            }
        }

        /// <summary>
        /// Loads all plugins.
        /// </summary>
        /// <param name="displayDocument"></param>
        /// <param name="forceNewSearch"></param>
        private void LoadPlugins(DisplayDocument displayDocument, bool forceNewSearch)
        {
            StopWatchLogger.StartOperation("Loading Plugins");

            // Startup progress window used for the step count and the per-plugin text.
            StartupInfo startupInfo = displayDocument.Application.Tools.StartupInfo;
            
            // Clears the collection's list in place, so a retry starts from an empty list.
            _pluginCollection.GetPlugins().Clear();

            // Look for all possible available plugins (handler and script command)
            AvailablePluginList listPlugins = GetAvailablePluginList(forceNewSearch, displayDocument);

            // The step count is set to twice the number of candidates before any of them is
            // loaded.
            startupInfo.SetProgressBarStepCount(2 * listPlugins.Count);
            for (int i = 0; i < listPlugins.Count; i++)
            {
                AvailablePlugin availablePlugin = listPlugins.GetAt(i);
                startupInfo.UpdateProgressText(Resources.Loading + " " + availablePlugin.ShortName);
                try
                {
                    StopWatchLogger.StartOperation("Loading plugin: " + availablePlugin.ShortName);
                    // A null instance is only logged as a warning. An exception is shown and the
                    // next candidate is tried, and finally closes the per-plugin timing either
                    // way.
                    object availableInstance = PluginFinder.CreateInstance(availablePlugin);
                    if (availableInstance != null)
                    {
                        var plugin = (IPlugin)availableInstance;
                        _pluginCollection.GetPlugins().Add(plugin);
                    }
                    else
                    {
                        Logger.Global.Warning("Unable to load plugin: " + availablePlugin.ShortName);
                    }
                }
                catch (Exception exception)
                {
                    ExceptionHandler.ShowException(exception);
                }
                finally
                {
                    StopWatchLogger.StopOperation();
                }
            }

            // if no plugins found refreh
            if (_pluginCollection.GetPlugins().Count == 0 && !forceNewSearch)
            {
                // The retry forces a fresh search; forceNewSearch is then true, so the recursion
                // happens at most once. A cached list that yields 0 plugins leads to exactly one
                // rescan.
                LoadPlugins(displayDocument, true);
            }
            StopWatchLogger.StopOperation();
        }

        private static AvailablePluginList GetAvailablePluginList(
            bool forceNewSearch, DisplayDocument displayDocument)
        {
            // Plugins are searched for in the folder of this assembly, and cached entries must
            // point into that same folder.
            String uxpAsembly = System.Reflection.Assembly.GetExecutingAssembly().Location;
            String csPluginFolder = System.IO.Path.GetDirectoryName(uxpAsembly);

            StartupInfo startupInfo = displayDocument.Application.Tools.StartupInfo;

            AvailablePluginList availablePluginList = null;

            // Shared settings INI file under the common application data folder; its
            // SearchForPlugins flag decides whether the cached list may be used.
            string sharedSettings = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)+
                @"\LanriNia\Communicator\4\Shared Settings.ini";

            // A missing key gives the default 1, which forces a search; only 0 allows the cache.
            int searchForPlugins =
                Kernel.GetPrivateProfileInt("SearchForPlugins", "SearchForPlugins", 1, sharedSettings);

            // The cache is used only when no search is forced, the flag is 0 and a cache exists. A
            // failed deserialization falls back to a search.
            if (!forceNewSearch && searchForPlugins == 0 && PluginFinder.AvailablePluginsCacheExist)
            {
                try
                {
                    availablePluginList = PluginFinder.DeserializeAvailablePlugins();
                }
                catch (Exception exception)
                {
                    availablePluginList = null;
                    ExceptionHandler.ShowException(exception);
                }
            }

            if ( availablePluginList != null)
            {
                // A single cached entry whose assembly lies outside the current plugin folder
                // discards the whole cached list.
                for (int i = 0; i < availablePluginList.Count; i++)
                {
                    string assemblyPath = System.IO.Path.GetDirectoryName(
                        availablePluginList.GetAt(i).AssemblyPath);

                    if (!assemblyPath.Equals(csPluginFolder))
                    {
                        availablePluginList = null;
                        break;
                    }
                }
            }

            // A discarded or unreadable cache is deleted, so the check below always leads to a
            // search.
            if( availablePluginList == null)
            {
                PluginFinder.DeleteAvailablePluginsCache();
            }


            // After a search the list is cached and the flag written as 0, so later starts read
            // the cache while the flag stays 0.
            if (!PluginFinder.AvailablePluginsCacheExist || availablePluginList == null)
            {
                startupInfo.UpdateProgressText(Resources.SearchingForPlugins);

                availablePluginList =
                 PluginFinder.FindPlugins(csPluginFolder, "LanriNia.Communicator.PluginBase.IPlugin");

                try
                {
                    // A failed save or flag write is only reported; the fresh list is still
                    // returned.
                    PluginFinder.SerializeAvailablePlugins(availablePluginList);
                    Kernel.WritePrivateProfileString(
                            "SearchForPlugins", "SearchForPlugins", "0", sharedSettings);
                }
                catch (Exception exception)
                {
                    ExceptionHandler.ShowException(exception);
                }
            }

 
            startupInfo.UpdateProgressText(Resources.SearchingForPlugins);
            // Content bundle plugins are added after caching, so they never enter the cache and
            // are examined on every start, on both the cached and the searched path.
            AddContentBundlePlugins(displayDocument, availablePluginList);

            return availablePluginList;
        }

        /// <summary>
        /// Loads each bundle's plugin assembly from its path and appends IPlugin implementations to
        /// the given list. Bundles without a path are skipped, and a load failure is shown without
        /// stopping the loop.
        /// </summary>
        private static void AddContentBundlePlugins(DisplayDocument displayDocument,AvailablePluginList listPlugins)
        {
            ContentBundleCollection contentBundleCollection = displayDocument.Application.Tools.ContentBundleCollection;

            int scriptCount = contentBundleCollection.Count;
            for (int i = 0; i < scriptCount; i++)
            {
                ContentBundle contentBundle = contentBundleCollection.GetAt(i);
                string userplugin = contentBundle.PluginPath;

                if (!String.IsNullOrEmpty(userplugin))
                {
                    try
                    {
                        System.Reflection.Assembly externalPluginAssembly = System.Reflection.Assembly.LoadFrom(userplugin);

                        PluginFinder.ExamineAssembly(
                            externalPluginAssembly, "LanriNia.Communicator.PluginBase.IPlugin", listPlugins);
                    }
                    catch (Exception exception)
                    {
                        ExceptionHandler.ShowException(exception);
                    }
                }
            }
        }

        #region Button Type Editor ");
         
        
        /// <summary>
        /// Forward to the button type editor's default commands for the current button type.
        /// </summary>
        public int GetButtonTypeDefaultCommandCount()
        {
            return _buttonTypeEditor.GetButtonTypeDefaultCommandCount();
        }

        public string GetButtonTypeDefaultCommand(int index)
        {
            return _buttonTypeEditor.GetButtonTypeDefaultCommand();
        }

        #endregion
        
        /// <summary>
        /// Exact-ID lookup in the flattened property list; the first match decides and an unknown
        /// ID gives false.
        /// </summary>
        public bool IsPageReference(string pluginPropertyId)
        {
            foreach (IPluginProperty pp in _pluginProperties)
            {
                if (pp.ID.Equals(pluginPropertyId))
                {
                    return pp.Type == PluginPropertyType.PageRef;
                }
            }
            return false;
        }

        /// <summary>
        /// Same lookup as IsPageReference, testing for a picture reference instead.
        /// </summary>
        public bool IsPictureReference(string pluginPropertyId)
        {
            foreach (IPluginProperty pp in _pluginProperties)
            {
                if (pp.ID.Equals(pluginPropertyId))
                {
                    return pp.Type == PluginPropertyType.PictureRef;
                }
            }
            return false;
        }

        #region iUserSettings handler
        /// <summary>
        /// Takes a snapshot of all plugins' user settings; a plugin returning null adds nothing.
        /// Call this before the count and detail getters, whose indexes refer to this snapshot.
        /// </summary>
        public void CollectUserSettings()
        {
            _userSettings.Clear();
            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                List<PluginUserSetting> userSettings = plugin.UserSettings();
                if (userSettings != null)
                {
                    foreach (PluginUserSetting pluginUserSetting in userSettings)
                    {
                        _userSettings.Add(pluginUserSetting);
                    }
                }
            }
        }

        public int GetUserSettingCount()
        {
            return _userSettings.Count;
        }

        /// <summary>
        /// An index at or past the end yields false, empty strings and level -1.
        /// </summary>
        public bool GetUserSettingDetails(int index, out string name, out string description, out int level)
        {
            if (index < _userSettings.Count)
            {
                IPluginUserSetting pus = _userSettings[index];
                name = pus.Name;
                description = pus.Description;
                level = pus.Level;
                return true;
            }
            name = string.Empty;
            description = string.Empty;
            level = -1;
            return false;
        }

        /// <summary>
        /// -1 marks an index past the end, which keeps it distinct from a setting with 0 paths.
        /// </summary>
        public int GetUserSettingPathCount(int index)
        {
            if (index < _userSettings.Count)
            {
                IPluginUserSetting pus = _userSettings[index];
                return pus.Paths.Count;
            }
            return -1;
        }

        /// <summary>
        /// Returns false with empty and false outputs when either index is past the end of its
        /// list.
        /// </summary>
        public bool GetUserSettingPathDetails(
            int userSettingsIndex, int pathIndex, out string path, out bool isFolder, out bool isInMyDocumentsFolder)
        {
            if (userSettingsIndex < _userSettings.Count)
            {
                IPluginUserSetting pus = _userSettings[userSettingsIndex];
                if (pathIndex < pus.Paths.Count)
                {
                    IPluginUserSettingPath pusp = pus.Paths[pathIndex];
                    path = pusp.Path;
                    isFolder = pusp.IsFolder;
                    isInMyDocumentsFolder = pusp.IsInMyDocumnetsFolder;
                    return true;
                }
            }
            path = string.Empty;
            isFolder = false;
            isInMyDocumentsFolder = false;
            return false;
        }


        #endregion


        public void LogEvent(String txt, int level)
        {
        }

        /// <summary>
        /// Case-insensitive match; an unknown plugin gives an empty string.
        /// </summary>
        public string GetPluginPropertiesTextFromId(string pluginId)
        {
            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                if (String.Compare(pluginId, plugin.ID, true) == 0)
                {
                    return plugin.PluginPropertiesText;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Initializes necessary classes i.e logger.
        /// </summary>
        /// <param name="settingsBaseFolder">Communicator Settings Folder Path</param>
        /// <param name="logFolder">Communicator Log Folder Path</param>
        public void Initialize(string settingsBaseFolder, string logFolder)
        {
            // Call this before SetDisplayDocument, whose timing messages go to Logger.Global.
            Logger.Initialize(settingsBaseFolder, logFolder);

            InvokeHelper.Initialize();

            // Device setup runs on a thread-pool task that is not awaited, so Initialize returns
            // before it finishes.
            Task.Factory.StartNew(t => { Device.Initialize(); }, null);

            // The handler is process-wide and marks every unobserved task exception as observed,
            // so the runtime's unobserved-exception policy does not act on them.
            TaskScheduler.UnobservedTaskException += 
            delegate(object sender, UnobservedTaskExceptionEventArgs e) 
            { 
                // subscribe to TPL scheduler unhandled exceptions since all plugins will be using Task

                // mark exception as well observed
                e.SetObserved();
            };
            
        }

        /// <summary>
        /// Owns the loaded plugins; GetPlugins returns the list that loading clears and fills in
        /// place.
        /// </summary>
        private PluginCollection _pluginCollection = new PluginCollection();
        private readonly List<IPluginProperty> _pluginProperties = new List<IPluginProperty>();
        /// <summary>
        /// Flattened from all plugins by RebuildCommandList and shared by ref with the executor and
        /// script editor; the nested handler exposes the same list.
        /// </summary>
        private List<IPluginCommand> _commands = new List<IPluginCommand>();
        /// <summary>
        /// Name/value pairs for the next button type update, filled through ClearParameters and
        /// AddParameter.
        /// </summary>
        private readonly List<IProperty> _propertyList = new List<IProperty>();
        /// <summary>
        /// Passed by ref to the button type editor's dialog.
        /// </summary>
        private List<ScriptCommand> _editCommands = new List<ScriptCommand>();
        private List<IPluginButtonType> _buttonTypes = new List<IPluginButtonType>();
        private readonly List<IPluginVariable> _variableList = new List<IPluginVariable>();
        private readonly List<IPluginButtonTemplate> _templates = new List<IPluginButtonTemplate>();
        private readonly List<IPluginUserSetting> _userSettings = new List<IPluginUserSetting>();
        /// <summary>
        /// Working lists filled by the caller and handed to the property dialog. After a confirmed
        /// dialog the saving fields refer to these same lists.
        /// </summary>
        private List<PluginPropertyValue> _propertyValuesDisplay = new List<PluginPropertyValue>();
        private List<PluginPropertyValue> _propertyValuesPage = new List<PluginPropertyValue>();
        private List<PluginPropertyValue> _pageProperiesForSaving = new List<PluginPropertyValue>();
        private List<PluginPropertyValue> _displayProperiesForSaving = new List<PluginPropertyValue>();
        private List<PluginPropertyValue> _pagePropertiesAllPages = new List<PluginPropertyValue>();
        private List<PluginPropertyValue> _pagePropertiesAllPagesForSaving = new List<PluginPropertyValue>();
        private string _settingsFolder = string.Empty;
        private string _selectedButtonType = string.Empty;
        /// <summary>
        /// True until the first UserLoggedIn call completes.
        /// </summary>
        private bool _firstLogin = true;

        /// <summary>
        /// Gives plugins live views of the dialog's state. Each list property returns the dialog's
        /// own list, not a copy, so a plugin that changes it changes what the dialog uses.
        /// </summary>
        private class PluginHandler : IPluginHandler
        {
            #region Private Fields

            private readonly ScriptDialog _scriptDialog;
            
            #endregion

            #region Construction and Finalization

            public PluginHandler(ScriptDialog scriptDialog)
            {
                _scriptDialog = scriptDialog;
            }

            #endregion

            #region IPluginHandler Members

            public List<IPlugin> Plugins
            {
                get { return _scriptDialog._pluginCollection.GetPlugins(); }
            }


            public List<IPluginCommand> Commands
            {
                get { return _scriptDialog._commands; }

            }

            public List<IPluginButtonType> ButtonTypes
            {
                get { return _scriptDialog._buttonTypes; }
            }

            public List<IPluginVariable> Variables
            {
                get { return _scriptDialog._variableList; }
            }

            public List<IPluginProperty> PluginProperties
            {
                get { return _scriptDialog._pluginProperties; }
            }

            public List<IPluginOperation> Operations
            {
                // Flattens every plugin's operations into a new list on each access, so changes to
                // the result do not reach the plugins' own lists.
                get { return _scriptDialog._pluginCollection.GetPlugins().SelectMany(plugin => plugin.Operations).ToList(); }
            }

            /// <summary>
            /// Added through the same document as the other global variables, that of the first
            /// loaded VariablePluginIfCommand; without that plugin command nothing is added.
            /// </summary>
            public void AddGlobalVariable(IGlobalVariable globalVariable)
            {
                VariablePluginIfCommand command = (VariablePluginIfCommand)Commands.Find(IsVariablePluginIfCommand);

                if (command != null)
                {
                    command.Document.AddGlobaleVariable(globalVariable.Name, globalVariable.Value, globalVariable.Persistent);
                }
            }

            public IGlobalVariable GetGlobalVariable(string globalVariableName)
            {
                // Null when no VariablePluginIfCommand is among the loaded commands.
                VariablePluginIfCommand command = (VariablePluginIfCommand)Commands.Find(IsVariablePluginIfCommand);

                if (command == null)
                {
                    return null;
                }

                var globalvariable = command.Document.GetGlobalVariable(globalVariableName);
                
                return globalvariable;
            }

            private static bool IsVariablePluginIfCommand(IPluginCommand pluginCommand)
            {
                return (pluginCommand is VariablePluginIfCommand);
            }

            /// <summary>
            /// Gets an existing global variable, and creates it if it does not exist.
            /// </summary>
            /// <returns></returns>
            public IGlobalVariable GetOrCreateGlobalVariable(string globalVariableName)
            {
                // Uses the first VariablePluginIfCommand in the command list; without one nothing
                // is created and null is returned.
                VariablePluginIfCommand command = (VariablePluginIfCommand)Commands.Find(IsVariablePluginIfCommand);

                if (command == null)
                {
                    return null;
                }

                // A result of -1 is treated as a missing name. The new variable starts empty and
                // not persistent, then is read back through the same lookup as an existing one.
                if (command.Document.VariableExcists(globalVariableName) == -1)
                {
                    command.Document.AddGlobaleVariable(globalVariableName, string.Empty, false);
                }

                var globalvariable = command.Document.GetGlobalVariable(globalVariableName);

                return globalvariable;
            }

            public void ShowConfigure(string pluginId)
            {
                // Goes through the dialog, so only plugins with ShowConfigure set can be opened.
                _scriptDialog.ShowConfigure(pluginId);
            }

            /// <summary>
            /// Every loaded plugin is notified, the sender included, since none is skipped. One
            /// plugin's failure is shown and the rest still receive the notice.
            /// </summary>
            public void NotifyOtherPlugins(PluginsNotifyConstants notify, List<string> parameters)
            {
                foreach (IPlugin plugin in _scriptDialog._pluginCollection.GetPlugins())
                {
                    try
                    {
                        plugin.NotifyFromPlugin(notify, parameters);
                    }
                    catch (DisplayDesignException pluginDesignException)
                    {
                        CommunicatorMessageBox.Show("", pluginDesignException.Message);
                    }
                    catch (Exception exception)
                    {
                        ExceptionHandler.ShowException(exception);
                    }
                }
            }

            #endregion

        }
    }
}
