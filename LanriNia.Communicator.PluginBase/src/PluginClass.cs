using System;
using System.Collections.Generic;
using System.Linq;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Base class for plugins.
    /// </summary>
    public abstract class PluginClass : IPlugin, IDisposable
    {
        /// <summary>
        /// Initializes the <see cref="PluginClass"/> class by setting the items in the class to the empty state.
        /// </summary>
        protected PluginClass()
        {
            // Every string and list starts non-null, so derived plugins and the GetXxxByID lookups
            // can run before anything is registered.
            ID = string.Empty;
            Name = string.Empty;
            Description = string.Empty;
            // Plugins are visible by default unless a derived class clears this.
            DefaultVisible = true;
            ConfigureText = string.Empty;
            Commands = new List<IPluginCommand>();
            ButtonTypes = new List<IPluginButtonType>();
            PluginProperties = new List<IPluginProperty>();
            Operations = new List<IPluginOperation>();
            Variables = new List<IPluginVariable>();
            GlobalVariables = new List<IGlobalVariable>();
            Templates = new List<IPluginButtonTemplate>();
        }

        /// <summary>
        /// Event that should be fired when a page is closed.
        /// </summary>
        public event EventHandler<EventArgs> PageClose;

        /// <summary>
        /// Event that should be fired when a page is open.
        /// </summary>
        public event EventHandler<EventArgs> PageOpen;

        /// <summary>
        /// Event that should be fired when a display is opened.
        /// </summary>
        public event EventHandler<EventArgs> DisplayOpen;

        /// <summary>
        /// Event that should be fired when user settings is changed.
        /// </summary>
        public event EventHandler<EventArgs> UserSettingsChanged;

        /// <summary>
        /// Event that should be fired when Selected PageSets has changed.
        /// </summary>
        public event EventHandler<SelectedPageSetsChangedEventArgs> SelectedPageSetsChanged;

        /// <summary>
        /// Communicator Display document. 
        /// </summary>
        public DisplayDocument DisplayDocument { get; private set; }

        /// <summary>
        /// Plugin ID. 
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Plugin name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Plugin description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Value that indicates if then plugin is visible or not.
        /// </summary>
        public bool DefaultVisible { get; set; }

        /// <summary>
        /// Reference to the Communicator plugin handler.
        /// </summary>
        public IPluginHandler PluginHandler { get; set;}

        /// <summary>
        /// Plugin commands.
        /// </summary>
        public List<IPluginCommand> Commands { get; set;}

        /// <summary>
        /// Plugin Button types.
        /// </summary>
        public List<IPluginButtonType> ButtonTypes { get; set;}

        /// <summary>
        /// Plugin variables.
        /// </summary>
        public List<IPluginVariable> Variables { get; set;}

        /// <summary>
        /// Plugin global variables.
        /// </summary>
        public List<IGlobalVariable> GlobalVariables { get; set;}

        /// <summary>
        /// Plugin properties.
        /// </summary>
        public List<IPluginProperty> PluginProperties { get; set;}

        /// <summary>
        /// Plugin operations.
        /// </summary>
        public List<IPluginOperation> Operations { get; set;}

        /// <summary>
        /// Value indicating if plugin has a configure dialog.
        /// </summary>
        public bool ShowConfigure { get; set;}

        /// <summary>
        /// Text for configuration button.
        /// </summary>
        public string ConfigureText { get; set;}

        /// <summary>
        /// Plugin button templates.
        /// </summary>
        public List<IPluginButtonTemplate> Templates { get; set;}

        /// <summary>
        /// Text that describes plugin properties.
        /// </summary>
        public virtual string PluginPropertiesText
        {
            // The default is empty; override it to describe the plugin's properties.
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Value indicating if plugin is deprecated or not.
        /// </summary>
        public virtual bool IsDeprecated
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Show configure dialog.
        /// </summary>
        public virtual void ShowConfigureDialog()
        {
        }

        /// <summary>
        /// Sets the Communicator display document.
        /// </summary>
        /// <param name="displayDocument">Display document.</param>
        public virtual void SetDisplayDocument(DisplayDocument displayDocument)
        {
            // This is the only place the document is set; Dispose sets it back to null, so callers
            // must check it after disposal.
            this.DisplayDocument = displayDocument;
        }

        /// <summary>
        /// Notification conserning plugin state or page.
        /// </summary>
        /// <param name="notifyID">Notify ID.</param>
        /// <param name="extraInformation">Extra information.</param>
        public virtual void Notify(int notifyID, string extraInformation)
        {
            // notifyID is cast without a range check; values with no matching NotifyConstants
            // member fall to default and are ignored.
            switch ((NotifyConstants)notifyID)
            {
                case NotifyConstants.PageClose:
                    // Each handler is copied to a local before the null check, so an unsubscribe
                    // on another thread between the check and the call cannot cause a null
                    // invocation.
                    var pageCloseHandler = this.PageClose;
                    if (pageCloseHandler != null)
                        pageCloseHandler(this, EventArgs.Empty);
                    break;
                case NotifyConstants.PageOpen:
                    var pageOpenHandler = this.PageOpen;
                    if (pageOpenHandler != null)
                        pageOpenHandler(this, EventArgs.Empty);
                    break;
                case NotifyConstants.DisplayOpen:
                    var displayOpenHandler = this.DisplayOpen;
                    if (displayOpenHandler != null)
                        displayOpenHandler(this, EventArgs.Empty);
                    break;
                case NotifyConstants.UserSettingsChanged:
                    var userSettingsChangedHandler = this.UserSettingsChanged;
                    if (userSettingsChangedHandler != null)
                        userSettingsChangedHandler(this, EventArgs.Empty);
                    break;
                // Only this notification uses extraInformation; it is passed on unchanged as the
                // selected page sets name.
                case NotifyConstants.SelectedPageSetsChanged:
                    var selectedPageSetsChangedHandler = this.SelectedPageSetsChanged;
                    if (selectedPageSetsChangedHandler != null)
                        selectedPageSetsChangedHandler(this, new SelectedPageSetsChangedEventArgs(extraInformation));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Prepare a switch of user.
        /// </summary>
        public virtual void PrepareSwitchUser()
        {
        }

        /// <summary>
        /// Converts a version 3 script line into the plugin's commands.
        /// </summary>
        /// <param name="line">Version 3 script line.</param>
        /// <returns><c>true</c> if the line was the plugin's and is converted; otherwise <c>false</c>.</returns>
        public virtual bool ConvertCommand(string line)
        {
            return false;
        }

        /// <summary>
        /// Current user has logged in.
        /// </summary>
        /// <param name="userName">User name of the current user.</param>
        public virtual void UserLoggedIn(string userName)
        {
        }

        /// <summary>
        /// Show user settings dialog.
        /// </summary>
        /// <param name="propertiesPage">Page settings.</param>
        /// <param name="propertiesDisplay">Display settings.</param>
        /// <param name="propertiesAllPages">All pages settings.</param>
        /// <returns><c>true</c> if succesful; otherwise <c>false</c>.</returns>
        public virtual bool ShowPropertySettingsDialog(List<PluginPropertyValue> propertiesPage, List<PluginPropertyValue> propertiesDisplay, List<PluginPropertyValue> propertiesAllPages)
        {
            return ShowPropertySettingsDialog(ref propertiesPage, ref propertiesDisplay, ref propertiesAllPages);
        }

        /// <summary>
        /// The form the plug-ins override; the call above hands on to it.
        /// </summary>
        public virtual bool ShowPropertySettingsDialog(ref List<PluginPropertyValue> propertiesPage, ref List<PluginPropertyValue> propertiesDisplay, ref List<PluginPropertyValue> propertiesAllPages)
        {
            // Returning false by default means no settings dialog was shown and nothing was
            // changed.
            return false;
        }

        /// <summary>
        /// Gets a specific plugin command based on its ID.
        /// </summary>
        /// <param name="id">Command ID.</param>
        /// <returns>Command</returns>
        public IPluginCommand GetCommandByID(string id)
        {
            // Matching is ordinal and case-sensitive and returns the first hit, so a duplicate ID
            // after it is never found; a command with a null ID throws here.
            return Commands.FirstOrDefault(command => command.ID.Equals(id));
        }

        /// <summary>
        /// Gets a specific plugin button type based on its ID.
        /// </summary>
        /// <param name="id">Button Type ID.</param>
        /// <returns>Button type.</returns>
        public IPluginButtonType GetButtonTypeByID(string id)
        {
            return ButtonTypes.FirstOrDefault(buttonType => buttonType.ID.Equals(id));
        }

        /// <summary>
        /// Gets a specific plugin variable based on its ID.
        /// </summary>
        /// <param name="id">Variable ID.</param>
        /// <returns>Variable.</returns>
        public IPluginVariable GetVariableByID(string id)
        {
            return Variables.FirstOrDefault(variable => variable.ID.Equals(id));
        }

        /// <summary>
        /// Gets a specific plugin property based on its ID.
        /// </summary>
        /// <param name="id">Property ID.</param>
        /// <returns>Plugin property.</returns>
        public IPluginProperty GetPluginPropertyByID(string id)
        {
            return PluginProperties.FirstOrDefault(pluginProperty => pluginProperty.ID.Equals(id));
        }

        /// <summary>
        /// Gets a specific plugin operation based on its ID.
        /// </summary>
        /// <param name="id">Plugin Operation ID.</param>
        /// <returns>Plugin Operation.</returns>
        public IPluginOperation GetOperationById(string id)
        {
            // Operations expose Id rather than ID; the same first-match, case-sensitive rule
            // applies.
            return Operations.FirstOrDefault(operation => operation.Id.Equals(id));
        }
        
        /// <summary>
        /// Get a plugin property value.
        /// </summary>
        /// <param name="pluginPropertyID">Plugin property id.</param>
        /// <param name="displayObject">IDisplayObject from the VSCommunicatorLib interface.</param>
        /// <returns>Plugin property value.</returns>
        public string GetPluginPropertyValue(string pluginPropertyID, IDisplayObject displayObject)
        {
            // The lookup runs through the object's page, so displayObject must not be null and
            // must have a page.
            return GetPluginPropertyValue(pluginPropertyID, displayObject.Page);
        }

        /// <summary>
        /// Get a plugin property value.
        /// </summary>
        /// <param name="pluginPropertyID">Plugin property id.</param>
        /// <param name="page">VSCommunicatorLib page object.</param>
        /// <returns>Plugin property value.</returns>
        public string GetPluginPropertyValue(string pluginPropertyID, Page page)
        {
            IPluginProperty pluginProperty = GetPluginPropertyByID(pluginPropertyID);
            // An unknown property ID gives an empty string without touching the page; for a known
            // one the display supplies the value, falling back to the property's DefaultValue.
            return pluginProperty == null
                   ? string.Empty
                   : page.Display.GetPluginPropertyValue(pluginPropertyID, page.Name, pluginProperty.DefaultValue);
        }

        /// <summary>
        /// Gets user settings for current plugin.
        /// </summary>
        /// <returns>User Settings.</returns>
        public virtual List<PluginUserSetting> UserSettings()
        {
            // Returning null rather than an empty list means callers must check for null.
            return null;
        }

        /// <summary>
        /// Notify from plugins.
        /// </summary>
        /// <param name="notify">Notify constant.</param>
        /// <param name="parameters">List of notify parameters.</param>
        public virtual void NotifyFromPlugin(PluginsNotifyConstants notify, List<string> parameters)
        {
        }

        /// <summary>
        /// When a page is closed. Implemented with the IDisposable.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // GC.SuppressFinalize matches the standard dispose pattern, but this class has no
            // finalizer, so it has no effect here.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// When a page is closed. Implemented with the IDisposable.
        /// </summary>
        /// <param name="disposing">Dispose object.</param>
        public virtual void Dispose(bool disposing)
        {
            // Only the document reference is released; the command, button type and other lists
            // are left as they are.
            this.DisplayDocument = null;
        }
    }
}
