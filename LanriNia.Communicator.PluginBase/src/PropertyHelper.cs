using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Contains helper methods for properties.
    /// </summary>
    public static class PropertyHelper
    {
        #region Get Value
        /// <summary>
        /// Returns the string value of a property with the given, in an enumerable collection of properties, name. 
        /// </summary>
        /// <param name="properties">Properties to look in for the given name.</param>
        /// <param name="name">Name to find the value of.</param>
        /// <returns>Value of the property with the given name, or null if there isn't any property with that name.</returns>
        public static string GetPropertyValue(IList<IProperty> properties, string name)
        {
            // A missing name gives null here, not an empty string as in PluginButtonTypeClass.
            return GetPropertyValue(properties, name, null);
        }

        /// <summary>
        /// Returns the string value of a property with the given, in an enumerable collection of properties, name. 
        /// </summary>
        /// <param name="properties">Properties to look in for the given name.</param>
        /// <param name="name">Name to find the value of.</param>
        /// <param name="defaultValue">Default value to return if no property with the given name is found.</param>
        /// <returns>Value of the property with the given name, or <paramref name="defaultValue"/> if there isn't any property with that name.</returns>
        public static string GetPropertyValue(IList<IProperty> properties, string name, string defaultValue)
        {
            // The first match wins and matching is case-sensitive; a property with a null Name
            // throws.
            var property = properties.FirstOrDefault(p => p.Name.Equals(name));
            if (property == null)
            {
                return defaultValue;
            }

            return property.Value;
        }

        /// <summary>
        /// Returns the integer value of a property with the given, in an enumerable collection of properties, name. 
        /// </summary>
        /// <param name="properties">Properties to look in for the given name.</param>
        /// <param name="name">Name to find the value of.</param>
        /// <param name="defaultValue">Default value to return if no property with the given name is found.</param>
        /// <returns>Value of the property with the given name, or <paramref name="defaultValue"/> if there isn't any property with that name.</returns>
        public static int GetPropertyValue(IList<IProperty> properties, string name, int defaultValue)
        {
            var property = properties.FirstOrDefault(p => p.Name.Equals(name));
            if (property != null)
            {
                try
                {
                    // Parsing uses the current culture while PropertyClass and SetValue write with
                    // the invariant culture, so the same text can read differently on another
                    // machine's culture.
                    return int.Parse(property.Value, CultureInfo.CurrentCulture.NumberFormat);
                }
                catch (Exception)
                {
                }
            }

            // A missing property and an unparsable value both give defaultValue.
            return defaultValue;
        }

        /// <summary>
        /// Returns the value of a property with the given, in an enumerable collection of properties, name. 
        /// </summary>
        /// <param name="properties">Properties to look in for the given name.</param>
        /// <param name="name">Name to find the value of.</param>
        /// <param name="defaultValue">Default value to return if no property with the given name is found.</param>
        /// <returns>Value of the property with the given name, or <paramref name="defaultValue"/> if there isn't any property with that name.</returns>
        public static bool GetPropertyValue(IList<IProperty> properties, string name, bool defaultValue)
        {
            var property = properties.FirstOrDefault(p => p.Name.Equals(name));
            if (property != null)
            {
                // "0" and "1" are checked before bool.Parse so values written by
                // PropertyClass(name, bool) read back; bool.Parse also accepts "true" and "false"
                // in any case.
                switch (property.Value)
                {
                    case "0":
                        return false;
                    case "1":
                        return true;
                    default:
                        try
                        {
                            return bool.Parse(property.Value);
                        }
                        catch (Exception)
                        {
                            break;
                        }
                }
            }

            return defaultValue;
        }
        #endregion // Get Value

        #region Conversion
        public static void ContainerToArrays(IPropertyContainer container, out string[] names, out string[] values)
        {
            var propertyList = new List<IProperty>();
            // The container fills a list supplied by the caller; the two arrays are then sized
            // from it, so names[i] and values[i] always belong to the same property.
            container.GetProperties(propertyList);

            names = new string[propertyList.Count];
            values = new string[propertyList.Count];

            for (int i = 0; i < propertyList.Count; i++)
            {
                names[i] = propertyList[i].Name;
                values[i] = propertyList[i].Value;
            }
        }

        public static void ArraysToContainer(string[] names, string[] values, IPropertyContainer container)
        {
            // ToList forces the lazy Zip, so the length check and object creation happen before
            // the container sees anything.
            var list = NameAndValueArraysToPropertyEnumerable(names, values).ToList();
            container.SetProperties(list);
        }

        public static IEnumerable<IProperty> NameAndValueArraysToPropertyEnumerable(string[] names, string[] values)
        {
            // Zip alone would drop the extra elements without warning, so a length mismatch is
            // rejected first.
            if (names.Length != values.Length)
            {
                throw new ArgumentException("The number of names and values must be equal.");
            }

            // The result is a lazy sequence; each enumeration creates new PropertyClass instances.
            return names.Zip(values, (name, value) => new PropertyClass(name, value));
        }

        #endregion // Conversion
    }
}
