/*
 * Reads and writes a boolean button setting that is stored as text in an IPropertyCollection. When
 * the text is missing or cannot be recognised, it falls back to Default.
 */
namespace LanriNia.Communicator.PluginUtilities.ButtonProperties
{
    public class BoolButtonProperty : IButtonProperty<bool>
    {
        private const string TrueString = "true";
        private const string FalseString = "false";

        public BoolButtonProperty(string name, bool defaultValue)
        {
            Default = defaultValue;
            Name = name;
        }


        public bool Default { get; private set; }

        public string Name { get; private set; }
        /// <summary>
        /// Tries each form in turn, comparing case-insensitively under the current culture: "true"
        /// or "false", then "yes" or "no", then any integer, where nonzero means true. For example,
        /// "YES" gives true, "2" gives true, "0" gives false, and "maybe" gives Default.
        /// </summary>
        public bool GetValue(IPropertyCollection properties)
        {
            string value = properties.GetValue(Name);
            if (value == null)
                return Default;
            if (value.Equals(TrueString, System.StringComparison.CurrentCultureIgnoreCase))
                return true;
            if (value.Equals(FalseString, System.StringComparison.CurrentCultureIgnoreCase))
                return false;
            if (value.Equals("yes", System.StringComparison.CurrentCultureIgnoreCase))
                return true;
            if (value.Equals("no", System.StringComparison.CurrentCultureIgnoreCase))
                return false;
            int result;
            if (int.TryParse(value, out result))
                return result != 0;
            return Default;
        }

        public void SetValue(IPropertyCollection properties, bool value)
        {
            // Always writes "true" or "false", so a stored "yes" or "1" comes back in that form
            // after the next write.
            properties.SetValue(Name, value ? TrueString : FalseString);
        }
    }
}
