/*
 * Declares the COM-visible contract through which a host drives script commands, button types,
 * plugin and page properties, templates and user settings. Only strings, ints, bools and out
 * parameters cross this boundary, so no collection objects are passed either way. Lists go in
 * through Clear and Add method pairs and come back through a count method paired with index-based
 * getters. Several Add methods carry no owner id, so the implementation must keep state between
 * calls, and their order matters.
 */
using System;
using System.Runtime.InteropServices;

using LanriNia.Communicator.PluginBase;
using System.Windows.Forms;

namespace LanriNia.Communicator.PluginHandler
{
    /// <summary>
    /// ComVisible(true) on the interface lets COM clients call it through interop, not only .NET
    /// code.
    /// </summary>
    [ComVisible(true)]
    public interface IScriptDialog
    {
        void ClearExecuteScript();
        void AddCommand(string id);
        /// <summary>
        /// This carries no command id, so the command it targets can only come from state kept
        /// since an earlier AddCommand call.
        /// </summary>
        void AddCommandProperty(string name, string value);
        void ExcecuteScript();
        IPluginCommand GetCommand(string commandId);
        string GetCommandNameById(string id);
        string GetCommandGroupeById(string id);
        string GetCommandDescriptionById(string id);
        void ClearParameters();
        void AddParameter(string name, string value);
        void ClearEditCommands();
        void AddEditCommand(string commandId);
        /// <summary>
        /// Like AddCommandProperty, this has no command argument and depends on the implementation
        /// remembering which edit command was added last.
        /// </summary>
        void AddEditParameter(string name, string value);
        string GetCommandDetails();
        bool ShowEditDialog(string dialogText, bool buttonEdit, bool smallDialog);
        bool ShowCommandPropertiesDialog();
        int GetEditCommandCount();
        string GetEditCommand(int commandIndex);
        /// <summary>
        /// Edit parameters are indexed on two levels: this count is per command, so commandIndex
        /// must first be bounded by GetEditCommandCount.
        /// </summary>
        int GetEditParameterCount(Int32 commandIndex);
        bool GetEditParameter(int commandIndex, int parameterIndex, out string name, out string value);
        int ValidateScriptCommands();

        void UpdateButtonType(string buttonTypeId, int buttonId);
        void UpdateButtonTypeSetupView(string buttonTypeId, int buttonId);
        void SetButtonType(string currentButtonType);
        bool EditButtonHasProperties();
        void ClearButtonTypeParameters();
        /// <summary>
        /// This has no button id, so it relies on the button type set earlier through SetButtonType
        /// or UpdateButtonType.
        /// </summary>
        void AddEditButtonTypeParameter(string name, string value);
        bool ShowEditButtonTypeDialog();
        bool ShowEditButtonPropertiesDialog();
        string GetButtonType();
        int GetEditButtonTypeParameterCount();
        bool GetEditButtonTypeParameter(int parameterIndex, out string name, out string value);
        string GetButtonTypeNameById(string id);
        string GetButtonTypeGroupById(string id);
        string GetButtonTypeSubGroupById(string id);
        string GetButtonTypeDescriptionById(string id);
        void Initialize(string settingsBaseFolder, string logFolder);
        /// <summary>
        /// The display document is typed as object, so any COM-compatible object can be passed
        /// without the interface naming its type.
        /// </summary>
        void SetDisplayDocument(object displayDocument);
        bool IsListButtonType(string buttonTypeId);
        void Notify(int notifyId, string extraInformation);
        void PrepareSwitchUser();
        void UserLoggedIn(string userName, object displayDocument);
        void PutContentIntoVariable(string variableId, string content);
        string GetContentFromVariable(string variableId);
        int GetShowConfigureNumber();
        /// <summary>
        /// This is read by index up to the count from GetShowConfigureNumber, handing back the
        /// plugin id and menu text as out parameters.
        /// </summary>
        bool GetConfigureDetails(int index, out string pluginId, out string menuItemText);
        void ShowConfigure(string pluginId);
        string GetPluginIdFromButtonId(string buttonId);
        string GetPluginNameFromId(string pluginId);
        bool HasPluginProperties(string pluginId);
        void ClearPageProperties();
        void ClearDisplayProperties();
        void ClearPagePropertiesAllePages();
        void AddDisplayPropertyValue(string id, string value);
        void AddPropertyValueAllPages(string id, string value);
        void AddPagePropertyValue(string id, string value);
        bool ShowPluginPropertyForPlugin(string pluginId);
        int GetAllPagePropertiesCount();
        /// <summary>
        /// Page properties have three separate count and getter pairs (all pages, page and
        /// display), each with its own index space.
        /// </summary>
        int GetPagePropertiesForSavingCount();
        int GetDisplayPropertiesForSavingCount();
        void GetPageAllProperty(int index, out string id, out string value);
        void GetPageProperty(int index, out string id, out string value);
        void GetDisplayProperty(int index, out string id, out string value);
        int GetTemplateCount();
        /// <summary>
        /// No other method here returns a template's button-type property count, so
        /// buttonTypePropertiesCount is what a caller has to bound the index passed to
        /// GetTemplatesBtProperty.
        /// </summary>
        void GetDataFromTemplate(int templateGlobalIndex, out string name, out string description, out string group, out string buttonTypeId, out int buttonTypePropertiesCount, out int commandPropertiesCount);
        void GetTemplatesBtProperty(int templateGlobalIndex, int buttonTypePropertyIndex, out string propertyName, out string propertyValue);
        string GetTemplatesCommandId(int globalTemplateIndex, int templatesCommandIndex);
        int GetTemplatesCommandPropertyCount(int templateGlobalIndex, int templateCommandIndex);
        void GetTemplatesCommandProperty(int templateGlobalIndex, int templateCommandIndex, int templateCommandProperyIndex, out string propertyName, out string propertyValue);
        bool ConvertCommand(string line);
        void SetSettingsFolder(string settingsFolder);
        void SetSelectedButtonType(string selectedButtonType);
        int GetButtonTypeDefaultCommandCount();
        string GetButtonTypeDefaultCommand(int index);
        bool IsPageReference(string pluginPropertyId);
        bool IsPictureReference(string pluginPropertyId);
        /// <summary>
        /// This returns nothing, so whatever it gathers reaches a caller only through the count,
        /// details and path getters that follow.
        /// </summary>
        void CollectUserSettings();
        int GetUserSettingCount();
        bool GetUserSettingDetails(int index, out string name, out string description, out int level);
        int GetUserSettingPathCount(int index);
        /// <summary>
        /// Paths are indexed per user setting, bounded by GetUserSettingPathCount for that
        /// userSettingsIndex.
        /// </summary>
        bool GetUserSettingPathDetails(int userSettingsIndex, int pathIndex, out string path, out bool isFolder, out bool isInMyDocumentsFolder);
        void LogEvent(string txt, int level);
        string GetPluginPropertiesTextFromId(string pluginId);
    }
}
