/*
 * Binds one named string in a property list to a typed Value with a fixed default, reading and
 * writing the list on every access.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Grammar.CustomProperties
{
    class StringProperty
    {
        private readonly string _propertyName;
        private readonly string _defaultValue;
        private readonly List<IProperty> _properties;

        internal StringProperty(List<IProperty> properties, string propertyName, String defaultValue)
        {
            _propertyName = propertyName;
            _defaultValue = defaultValue;
            _properties = properties;
        }

        internal String Value
        {
            // The default is passed to GetStringValue on each read and is not kept here in any
            // other form.
            get { return _properties.GetStringValue(_propertyName, _defaultValue); }
            set { _properties.SetStringValue(_propertyName, value); }
        }
    }
}
