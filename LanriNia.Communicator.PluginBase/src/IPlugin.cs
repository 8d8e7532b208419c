using System;
using System.Collections.Generic;

using vsCommunicatorLib = VSCommunicatorLib;

// Plugin interfaces for the new Communicator Plugin API

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Carries the sender as target together with the validity change arguments.
    /// </summary>
    public delegate void PropertiesValidChangedEventHandler(object target, PropertiesValidChangedEventArgs args);

    /// <summary>
    /// Contract every plugin implements. The host reads its lists, raises its events and routes
    /// notifications to it.
    /// </summary>
    public interface IPlugin
    {
        event EventHandler<EventArgs> PageClose;
        event EventHandler<EventArgs> PageOpen;
        event EventHandler<EventArgs> DisplayOpen;
        event EventHandler<EventArgs> UserSettingsChanged;
        /// <summary>
        /// Raised with arguments that describe the new page set selection.
        /// </summary>
        event EventHandler<SelectedPageSetsChangedEventArgs> SelectedPageSetsChanged;

        /// <summary>
        /// Get the id of the plugin.
        /// </summary>
        string ID { get; }

        /// <summary>
        /// Get the name of the plugin.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Get the description of the plugin.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Plugin state when shown for the first time.
        /// If this property is set to false, plugin must be manually activated by user.
        /// </summary>
        bool DefaultVisible { get; }

        /// <summary>
        /// Settable, so the plugin can reach other plugins, all commands and global variables
        /// through the handler.
        /// </summary>
        IPluginHandler PluginHandler { get; set; }

        /// <summary>
        /// Returns a list of the commands supported by the plugin.
        /// </summary>
        List<IPluginCommand> Commands { get; }

        /// <summary>
        /// Returns a list of the button types supported by the plugin.
        /// </summary>
        List<IPluginButtonType> ButtonTypes { get; }

        /// <summary>
        /// Returns a list of the plugin specific variables supported by the plugin.
        /// </summary>
        List<IPluginVariable> Variables { get; }

        /// <summary>
        /// Returns a list of the global variables supported by the plugin.
        /// </summary>
#pragma warning disable 1573
        List<IGlobalVariable> GlobalVariables { get; }
#pragma warning restore 1573

        /// <summary>
        /// Returns the list of the plugin-specific properties supported by the plugin.
        /// These are read-only plugin-wide property writable by the user via a settings dialog.
        /// </summary>
        List<IPluginProperty> PluginProperties { get; }

        /// <summary>
        /// Returns a list of operations supported by the plugin.
        /// </summary>
        List<IPluginOperation> Operations { get; }

        /// <summary>
        /// Returns a list of plugin button templates supported by the plugin.
        /// </summary>
        List<IPluginButtonTemplate> Templates { get; }

        /// <summary>
        /// Returns true if the plugin has a configure dialog that is shown from the 
        /// plugin settings dialog.
        /// </summary>
        bool ShowConfigure { get; }

        /// <summary>
        /// If the plugin supports a configure dialog this method is used to fetch the
        /// button text of the configuration button in the plugin settings dialog.
        /// </summary>
        string ConfigureText { get; }

        /// <summary>
        /// Read-only here. SetDisplayDocument is the only way this interface offers to supply the
        /// document.
        /// </summary>
        vsCommunicatorLib.DisplayDocument DisplayDocument { get; }

        string PluginPropertiesText { get; }

        /// <summary>
        /// Lets a plugin stay loaded while being marked deprecated.
        /// </summary>
        bool IsDeprecated { get; }

        void SetDisplayDocument(vsCommunicatorLib.DisplayDocument displayDocument);

        /// <summary>
        /// Show dialog only when Configure button has been pressed.
        /// </summary>
        void ShowConfigureDialog();

        /// <summary>
        /// notifyID is a plain int, and extraInformation is free text whose meaning depends on the
        /// id.
        /// </summary>
        void Notify(int notifyID, string extraInformation);

        void UserLoggedIn(string userName);

        void PrepareSwitchUser();

        /// <summary>
        /// Converts a version 3 script line into the plugin's commands; false when the line is not the plugin's.
        /// </summary>
        bool ConvertCommand(string line);

        /// <summary>
        /// The three lists hold property values at page, display and all-pages level. Return true
        /// to accept the edits.
        /// </summary>
        bool ShowPropertySettingsDialog(List<PluginPropertyValue> propertiesPage, List<PluginPropertyValue> propertiesDisplay, List<PluginPropertyValue> propertiesAllPages);

        /// <summary>
        /// Returns this plugin's user settings, each with the paths it covers.
        /// </summary>
        List<PluginUserSetting> UserSettings();

        /// <summary>
        /// Receives the constants sent through IPluginHandler.NotifyOtherPlugins. Parameter
        /// meanings are listed on each PluginsNotifyConstants value.
        /// </summary>
        void NotifyFromPlugin(PluginsNotifyConstants notify, List<string> parameters);

        /// <summary>
        /// Each lookup matches against the ID or Id of items in the corresponding list property.
        /// </summary>
        IPluginCommand GetCommandByID(string id);

        IPluginVariable GetVariableByID(string id);

        IPluginButtonType GetButtonTypeByID(string id);

        IPluginProperty GetPluginPropertyByID(string id);

        IPluginOperation GetOperationById(string id);

        /// <summary>
        /// Return the value of the property specified by pluginPropertyID.
        /// </summary>
        /// <param name="pluginPropertyID">Plugin property ID of the property value to fetch</param>
        /// <param name="displayObject">The DisplayObject which is considered to hold the property. The property value will be fetched from this object or a parent object if available</param>
        string GetPluginPropertyValue(string pluginPropertyID, vsCommunicatorLib.IDisplayObject displayObject);

        /// <summary>
        /// Return the value of the property specified by pluginPropertyID.
        /// </summary>
        /// <param name="pluginPropertyID">Plugin property ID of the property value to fetch</param>
        /// <param name="page">The page which is considered to hold the property. The property value will be fetched from this page</param>
        string GetPluginPropertyValue(string pluginPropertyID, vsCommunicatorLib.Page page);

        /// <summary>
        /// Will be called to clean up the plugin when the application is closed
        /// </summary>
        void Dispose();

        /// <summary>
        /// Dispose pattern overload: true releases managed resources as well as unmanaged ones.
        /// </summary>
        void Dispose(bool disposing);
    }
}
