using System.Collections.Generic;
using System.Linq;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Communicator Button type.
    /// </summary>
    /// <typeparam name="T">Communicator Document type, i.e. DisplayDocument or PageDocument. </typeparam>
    public class PluginButtonTypeClass<T> : IPluginButtonType
    {
        /// <summary>
        /// Constructor for the PluginButtonTypeClass.
        /// </summary>
        public PluginButtonTypeClass() : this(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Constructor for the PluginButtonTypeClass.
        /// </summary>
        /// <param name="id">ID.</param>
        /// <param name="name">Name.</param>
        /// <param name="description">Description.</param>
        /// <param name="groupName">Group name.</param>
        public PluginButtonTypeClass(string id, string name, string description, string groupName)
            : this(id, name, description, groupName, string.Empty)
        {
        }

        /// <summary>
        /// Constructor for the PluginButtonTypeClass.
        /// </summary>
        /// <param name="id">ID.</param>
        /// <param name="name">Name.</param>
        /// <param name="description">Description.</param>
        /// <param name="groupName">Group name.</param>
        /// <param name="subGroup">Subgroup name.</param>
        public PluginButtonTypeClass(string id, string name, string description, string groupName, string subGroup)
        {
            // Arguments are stored unchecked; null IDs later make PluginClass.GetButtonTypeByID
            // throw.
            ID = id;
            Name = name;
            Description = description;
            GroupName = groupName;
            SubGroupName = subGroup;
            // Null means no default commands, which is different from an empty list; consumers
            // must handle null.
            DefaultCommands = null;
            IsList = false;
            // Level 2 means Basic on the 0-Hidden, 1-Advanced, 2-Basic scale, so new button types
            // are visible by default.
            Level = 2;
        }

        /// <summary>
        /// Communicator display document. 
        /// </summary>
        public T Document { get; set; }

        /// <summary>
        /// Reference to the Plugin.
        /// </summary>
        public IPlugin Plugin { get; set; }

        /// <summary>
        /// ID.
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Property level: 0-Hidden, 1-advanced, 2-Basic.
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// Group name.
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// Subgroup name.
        /// </summary>
        public string SubGroupName { get; set; }

        /// <summary>
        /// Indicates if button type is a list.
        /// </summary>
        public bool IsList { get; set; }

        /// <summary>
        /// Indicates if button type is deprecated.
        /// </summary>
        public bool Deprecated { get; set; }

        /// <summary>
        /// Default command IDs.
        /// </summary>
        public List<string> DefaultCommands { get; set; }

        /// <summary>
        /// Start editing in the properties dialog.
        /// </summary>
        /// <param name="properties">Properties.</param>
        /// <returns>User control for properties dialog.</returns>
        public virtual ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            // Null means no properties user control is offered for this button type.
            return null;
        }

        /// <summary>
        /// Stop edit in properties dialog.
        /// </summary>
        /// <returns>List of properties.</returns>
        public virtual List<IProperty> StopEdit()
        {
            // A new empty list is returned, never null.
            return new List<IProperty>();
        }

        /// <summary>
        /// Updates a button in Communicator.
        /// </summary>
        /// <param name="buttonId">Button ID.</param>
        /// <param name="properties">Properties.</param>
        public virtual void UpdateButton(int buttonId, List<IProperty> properties)
        {
        }

        /// <summary>
        /// Updates the button design window in the properties dialog.
        /// </summary>
        /// <param name="buttonId">Button ID.</param>
        /// <param name="properties">Properties.</param>
        public virtual void UpdateButtonSetupView(int buttonId, List<IProperty> properties)
        {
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
        /// Gets a boolean property represented by a string value from a list of properties.
        /// </summary>
        /// <param name="properties">List of properties.</param>
        /// <param name="name">Property name.</param>
        /// <param name="defaultValue">Value to return if property is not found.</param>
        /// <returns>Property value.</returns>
        protected bool GetPropertyValue(List<IProperty> properties, string name, bool defaultValue)
        {
            // The two-argument lookup returns an empty string when the name is missing, which
            // fails both parsing branches and falls to defaultValue.
            bool propertyValue;
            string property = GetPropertyValue(properties, name);

            // bool.TryParse accepts "True"/"false" without regard to case; "0" and "1" are checked
            // next so values written by PropertyClass(name, bool) also read back.
            if (!bool.TryParse(property, out propertyValue))
            {
                if (property == "0")
                {
                    propertyValue = false;
                }
                else if (property == "1")
                {
                    propertyValue = true;
                }
                else
                {
                    propertyValue = defaultValue;
                }
            }

            return propertyValue;
        }

        /// <summary>
        /// Gets an int property represented by a string value from a list of properties.
        /// </summary>
        /// <param name="properties">List of properties.</param>
        /// <param name="name">Value name.</param>
        /// <param name="defaultValue">Value to return if property is not found.</param>
        /// <returns>Property value.</returns>
        protected int GetPropertyValue(List<IProperty> properties, string name, int defaultValue)
        {
            int propertyValue;
            try
            {
                // TryParse already handles bad input; the catch only covers exceptions from the
                // lookup itself, such as a null list or a property with a null Name.
                if (!int.TryParse(GetPropertyValue(properties, name), out propertyValue))
                {
                    propertyValue = defaultValue;
                }
            }
            catch
            {
                propertyValue = defaultValue;
            }

            return propertyValue;
        }

        /// <summary>
        /// Gets a value from a list of properties.
        /// </summary>
        /// <param name="properties">List of properties.</param>
        /// <param name="name">Property name.</param>
        /// <param name="defaultValue">Value to return if property is not found.</param>
        /// <returns>Property value.</returns>
        protected string GetPropertyValue(List<IProperty> properties, string name, string defaultValue)
        {
            foreach (IProperty property in properties)
            {
                // The first property with a matching name wins; the match is ordinal and
                // case-sensitive.
                if (property.Name.Equals(name))
                {
                    return property.Value;
                }
            }

            // Unlike the overload below, a missing name returns the caller's default, which may be
            // null.
            return defaultValue;
        }

        /// <summary>
        /// Gets a value from a list of properties.
        /// </summary>
        /// <param name="properties">List of properties.</param>
        /// <param name="name">Property name.</param>
        /// <returns>Property value.</returns>
        protected string GetPropertyValue(List<IProperty> properties, string name)
        {
            foreach (IProperty property in properties)
            {
                if (property.Name.Equals(name))
                {
                    return property.Value;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Checks if a list of properties contains a specific property.
        /// </summary>
        /// <param name="properties">List of properties.</param>
        /// <param name="name">Property name.</param>
        /// <returns>True if property exist otherwise false.</returns>
        protected bool ContainsProperty(List<IProperty> properties, string name)
        {
            // Throws on a property with a null Name, just as the lookups do.
            return properties.Any(property => property.Name.Equals(name));
        }

        /// <summary>
        /// Get plugin property value.
        /// </summary>
        /// <param name="pluginPropertyId">Plugin property ID.</param>
        /// <param name="button">Communicator display button.</param>
        /// <returns>Communicator plugin property value.</returns>
        protected string GetPluginPropertyValue(string pluginPropertyId, IDisplayButton button)
        {
            // Plugin is cast to PluginClass, so this works only when the plugin derives from
            // PluginClass; otherwise it throws InvalidCastException.
            return ((PluginClass)Plugin).GetPluginPropertyValue(pluginPropertyId, (IDisplayObject)button);
        }
    }
}
