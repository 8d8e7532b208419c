/*
 * Defines a string-keyed store of setting values that the button property classes read and write,
 * with AsList returning the entries as IProperty objects.
 */
namespace LanriNia.Communicator.PluginUtilities.ButtonProperties
{
    using System.Collections.Generic;
    using LanriNia.Communicator.PluginBase;

    public interface IPropertyCollection
    {
        string GetValue(string name);
        void SetValue(string name, string value);
        List<IProperty> AsList();
    }
}
