/*
 * Adapts a List<IProperty> to IPropertyCollection by delegating to PropertyListExtensions. The
 * list is held by reference, so SetValue updates or extends the caller's own list, and AsList
 * returns that same list rather than a copy.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.PluginUtilities.ButtonProperties
{
    public class ListPropertyCollection : IPropertyCollection
    {
        private readonly List<IProperty> _properties;

        public ListPropertyCollection(List<IProperty> properties)
        {
            _properties = properties;
        }

        public string GetValue(string name)
        {
            return _properties.GetProperty(name);
        }

        public void SetValue(string name, string value)
        {
            _properties.SetProperty(name, value);
        }

        public List<IProperty> AsList()
        {
            return _properties;
        }
    }
}
