using System;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Marks a class as a plugin and names it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class PluginAttribute : Attribute
    {
        public PluginAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// Marks a class as a plugin's document and names it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class PluginDocumentAttribute : Attribute
    {
        public PluginDocumentAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// Marks a class as a plugin command.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class PluginCommandDescriptionAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a class as a plugin button template.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class PluginButtonTemplateDescriptionAttribute : Attribute
    {
    }
}
