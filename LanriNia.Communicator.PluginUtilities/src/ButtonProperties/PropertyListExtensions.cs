/*
 * Looks up and inserts or updates entries in a List<IProperty> by name, matching with == so the
 * match is exact and case-sensitive. Only the first entry with a given name is read or changed,
 * and a name that is missing reads as null.
 */
namespace LanriNia.Communicator.PluginUtilities.ButtonProperties
{
    using System.Collections.Generic;
    using LanriNia.Communicator.PluginBase;

    public static class PropertyListExtensions
    {
        public static string GetProperty(this List<IProperty> properties, string name)
        {
            var property = properties.Find(a => a.Name == name);
            if (property != null)
                return property.Value;
            return null;
        }

        public static void SetProperty(this List<IProperty> properties, string name, string value)
        {
            var property = properties.Find(a => a.Name == name);
            if (property != null)
            {
                property.Value = value;
            }
            else
            {
                // A name that is not yet present is appended at the end, so repeated writes never
                // create duplicates.
                properties.Add(new PropertyClass(name, value));
            }
        }
    }
}
