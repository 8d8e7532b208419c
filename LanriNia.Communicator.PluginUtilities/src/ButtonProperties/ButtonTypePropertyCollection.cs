/*
 * Presents the parameters of an IButtonType as a read-only IPropertyCollection, so the button
 * property readers can take their values from a button type.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.ButtonProperties
{
    public class ButtonTypePropertyCollection : IPropertyCollection
    {
        private IButtonType _buttonType;

        public ButtonTypePropertyCollection(IButtonType buttonType)
        {
            _buttonType = buttonType;
        }

        public string GetValue(string name)
        {
            // A name the button type does not have yields null, and the property readers turn that
            // into their Default.
            var param = _buttonType.GetByName(name);
            if (param != null)
            {
                return param.Value;
            }

            return null;
        }

        public void SetValue(string name, string value)
        {
            // Every write throws, so this collection must not be given to an IButtonProperty
            // SetValue.
            throw new System.NotSupportedException("Cannot set properties on a button type.");
        }

        public List<IProperty> AsList()
        {
            // Builds a new list of new PropertyClass objects, so edits to the result do not reach
            // the button type.
            List<IProperty> list = new List<IProperty>(_buttonType.ParameterCount);
            for (int i = 0; i < _buttonType.ParameterCount; i++)
            {
                var param = _buttonType.GetAt(i);
                list.Add(new PropertyClass(param.Name, param.Value));
            }
            return list;
        }
    }
}
