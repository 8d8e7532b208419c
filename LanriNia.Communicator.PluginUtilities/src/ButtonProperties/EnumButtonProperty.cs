/*
 * Maps values of E to and from stored strings through a dictionary of names supplied by the
 * caller, falling back to Default when the stored text is missing.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanriNia.Communicator.PluginUtilities.ButtonProperties
{
    public class EnumButtonProperty<E> : IButtonProperty<E>
    {
        private readonly Dictionary<E, string> _enumNames;

        public string Name { get; private set; } 
        public E Default { get; private set; }

        public EnumButtonProperty(string name, E defaultValue, Dictionary<E, string> enumNames)
        {
            Name = name;
            _enumNames = enumNames;
            Default = defaultValue;
        }

        public virtual E GetValue(IPropertyCollection properties)
        {
            var stringValue = properties.GetValue(Name);
            if (stringValue == null)
                return Default;
            // Text that matches no name, including a name that differs only in case, gives
            // Default, because the match uses == and is case-sensitive.
            if (_enumNames.ContainsValue(stringValue) == false)
                return Default;
            // If two keys share one name, the first key in dictionary order is returned.
            return _enumNames.First( a => a.Value == stringValue).Key;
        }

        public virtual void SetValue(IPropertyCollection properties, E value)
        {
            // A value that has no entry in the dictionary throws KeyNotFoundException.
            properties.SetValue(Name, _enumNames[value]);
        }
    }
}
