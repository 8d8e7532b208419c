/*
 * Reads and writes named string and integer values in a list of IProperty entries, matching
 * entries by exact Name. Getters return the supplied default when no entry matches. Setters update
 * the first matching entry or append a new one, so repeated sets add no duplicates. Integers are
 * written and parsed with the invariant culture, so the stored text reads the same under any
 * locale.
 */
namespace LanriNia.Communicator.Grammar.CustomProperties
{
    using System.Collections.Generic;
    using System.Globalization;
    using PluginBase;

    internal static class PropertyListExtensions
    {
        internal static string GetStringValue(this List<IProperty> thiz, string name, string defaultValue = "")
        {
            // Find returns the first entry with this name, so any later duplicates are ignored.
            IProperty prop = thiz.Find(p => p.Name == name);
            if (prop == null)
            {
                return defaultValue;
            }
            return prop.Value;
        }

        //Get property or add it to the list if it doesn't exist.
        private static IProperty GetOrAddProperty(this List<IProperty> thiz, string name)
        {
            IProperty property = thiz.Find(p => p.Name == name);
            if (property == null)
            {
                // A new entry starts with an empty value, which both setters overwrite right away.
                property = new PropertyClass(name, "");
                thiz.Add(property);
            }
            return property;
        }

        internal static void SetStringValue(this List<IProperty> thiz, string name, string value)
        {
            IProperty property = thiz.GetOrAddProperty(name);
            property.Value = value;
        }

        internal static int GetIntValue(this List<IProperty> thiz, string name, int defaultValue)
        {
            // Returns the default when the entry is missing or its text is not an integer. For
            // example, "42" gives 42, and "4.2" or an empty string give the default.
            return thiz.GetValueT(name, defaultValue, (string str, out int val) => int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out val));
        }

        internal static void SetIntValue(this List<IProperty> thiz, string name, int value)
        {
            IProperty property = thiz.GetOrAddProperty(name);
            // Invariant formatting keeps the text parseable by GetIntValue whatever the current
            // culture is.
            property.Value = value.ToString(CultureInfo.InvariantCulture);
        }

        //Generic method for getting a property.
        private static T GetValueT<T>(
            this List<IProperty> thiz,
            string name,
            T defaultValue,
            TryParseDelegate<T> tryParse)
        {
            var property = thiz.Find(p => p.Name == name);
            T result;
            // The short circuit keeps tryParse from running when no entry exists.
            if (property != null
              && tryParse(property.Value, out result))
            {
                return result;
            }
            return defaultValue;
        }

        //Generic delegate to a TryParse method.
        private delegate bool TryParseDelegate<T>(string str, out T t);
    }
}
