using System.Collections.Generic;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Communicator Plugin command.
    /// </summary>
    /// <typeparam name="TDocumentType">Communicator Document type, i.e. DisplayDocument or PageDocument. </typeparam>
    public class PluginCommandClass<TDocumentType> : IPluginCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PluginCommandClass{TDocumentType}"/> class.
        /// </summary>
        public PluginCommandClass() : this(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginCommandClass{TDocumentType}"/> class.
        /// </summary>
        /// <param name="id">Command ID.</param>
        /// <param name="name">Command name.</param>
        /// <param name="description">Command description.</param>
        /// <param name="groupName">Command group name.</param>
        public PluginCommandClass(string id, string name, string description, string groupName)
            : this(id, name, description, groupName, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PluginCommandClass{TDocumentType}"/> class.
        /// </summary>
        /// <param name="id">Command ID.</param>
        /// <param name="name">Command name.</param>
        /// <param name="description">Command description.</param>
        /// <param name="groupName">Command group name.</param>
        /// <param name="subGroupName">Command sub group name.</param>
        public PluginCommandClass(string id, string name, string description, string groupName, string subGroupName)
        {
            // ID, Name, Description and group names have protected setters, so only derived
            // classes can change them after construction.
            ID = id;
            Name = name;
            Description = description;
            GroupName = groupName;
            SubGroupName = subGroupName;
            // Level 2 is Basic on the 0-Hidden, 1-Advanced, 2-Basic scale.
            Level = 2;
            ExecuteResult = string.Empty;
            ExecuteCount = 0;
            // ConnectedButtonTypeIDs is not set here and stays null until a derived class assigns
            // it.
            this.Scope = CommandScopes.All;
        }

        /// <summary>
        /// Communicator display document. 
        /// </summary>
        public TDocumentType Document { get; set; }

        /// <summary>
        /// Reference to the plugin.
        ///  </summary>
        public IPlugin Plugin { get; set; }

        /// <summary>
        /// Command ID.
        /// </summary>
        public string ID { get; protected set; }

        /// <summary>
        /// Command name.
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// Property level: 0-Hidden, 1-advanced, 2-Basic
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// Command scope.
        /// </summary>
        public CommandScopes Scope { get; protected set; }

        /// <summary>
        /// Command description.
        /// </summary>
        public string Description { get; protected set; }

        /// <summary>
        /// Command connected button type some or all ID's.
        /// </summary>
        public List<string> ConnectedButtonTypeIDs {get; protected set;}

        /// <summary>
        /// Command group name.
        /// </summary>
        public string GroupName { get; protected set; }

        /// <summary>
        /// Command  sub group name.
        /// </summary>
        public string SubGroupName { get; protected set;}

        /// <summary>
        /// Command execute result.
        /// </summary>
        public string ExecuteResult { get; set; }

        /// <summary>
        /// Command execute count.
        /// </summary>
        public int ExecuteCount { get; set; }

        /// <summary>
        /// Command is deprecated.
        /// </summary>
        public bool Deprecated { get; protected set; }

        /// <summary>
        /// Command has a dialog.
        /// </summary>
        public bool HasDialog { get; protected set; }

        /// <summary>
        /// Command is offered for button scripts only.
        /// </summary>
        public bool ButtonOnlyCommand { get; protected set; }

        /// <summary>
        /// (Optional) Shows the command user control 
        /// </summary>
        /// <param name="properties">Command properties</param>
        /// <returns>True if the properties have been updated, otherwise false.</returns>
        public virtual bool ShowDialog(List<IProperty> properties)
        {
            // False by default means the properties were not changed.
            return false;
        }

        /// <summary>
        /// (Optional) Gets command details.
        /// </summary>
        /// <param name="properties">Command properties.</param>
        /// <returns>Command details.</returns>
        public virtual string GetDetails(List<IProperty> properties)
        {
            return string.Empty;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="properties">Command properties.</param>
        public virtual void Execute(List<IProperty> properties)
        {
        }

        /// <summary>
        /// Gets a specific plugin property value.
        /// </summary>
        /// <param name="pluginPropertyId">Plugin property ID.</param>
        /// <param name="page">Communicator page.</param>
        /// <returns>Plugin property value.</returns>
        public string GetPluginPropertyValue(string pluginPropertyId, Page page)
        {
            // Requires Plugin to be a PluginClass; any other IPlugin throws InvalidCastException.
            return ((PluginClass)Plugin).GetPluginPropertyValue(pluginPropertyId, page);
        }

        /// <summary>
        /// (Optional) A list of all the properties that can be translated.
        /// </summary>
        /// <returns>List of all the properties that can be translated</returns>
        public virtual string[] GetTranslatableProperties()
        {
            return new string[0];
        }

        /// <summary>
        /// (Optional) A list of all the picture reference properties that are structured like 
        /// plugins:PluginProperty#PluginPropertyID, i.e. "plugins:Picture Library#1234567890"
        /// </summary>
        /// <returns>List of all the picture reference properties</returns>
        public virtual string[] GetPictureReferenceProperties()
        {
            return new string[0];
        }

        #region Helper functions

        /// <summary>
        /// Gets the value of a property.
        /// </summary>
        /// <param name="properties">Properties.</param>
        /// <param name="name">Name of the property.</param>
        /// <param name="defaultValue">Default value for the property.</param>
        /// <returns>Value of the property.</returns>
        protected string GetPropertyValue(List<IProperty> properties, string name, string defaultValue)
        {
            // These helpers go through PropertyHelper, so int parsing here uses the current
            // culture, whereas PluginButtonTypeClass uses int.TryParse.
            return PropertyHelper.GetPropertyValue(properties, name, defaultValue);
        }

        /// <summary>
        /// Gets the value of a property.
        /// </summary>
        /// <param name="properties">Properties.</param>
        /// <param name="name">Name of the property.</param>
        /// <param name="defaultValue">Default value for the property.</param>
        /// <returns>Value of the property.</returns>
        protected int GetPropertyValue(List<IProperty> properties, string name, int defaultValue)
        {
            return PropertyHelper.GetPropertyValue(properties, name, defaultValue);
        }

        /// <summary>
        /// Gets the value of a property.
        /// </summary>
        /// <param name="properties">Properties.</param>
        /// <param name="name">Name of the property.</param>
        /// <param name="defaultValue">Default value for the property.</param>
        /// <returns>Value of the property.</returns>
        protected bool GetPropertyValue(List<IProperty> properties, string name, bool defaultValue)
        {
            return PropertyHelper.GetPropertyValue(properties, name, defaultValue);
        }

        /// <summary>
        /// Gets the value of a property as string, int or bool, read as the helpers above read it.
        /// T is named by the caller: a call without it (a short default) reaches the int helper.
        /// </summary>
        protected T GetPropertyValue<T>(List<IProperty> properties, string name, object defaultValue)
        {
            object value;
            if (typeof(T) == typeof(int))
            {
                value = PropertyHelper.GetPropertyValue(properties, name, (int)(object)defaultValue);
            }
            else if (typeof(T) == typeof(bool))
            {
                value = PropertyHelper.GetPropertyValue(properties, name, (bool)(object)defaultValue);
            }
            else
            {
                value = PropertyHelper.GetPropertyValue(properties, name, (string)(object)defaultValue);
            }

            return (T)value;
        }

        #endregion
    }
}
