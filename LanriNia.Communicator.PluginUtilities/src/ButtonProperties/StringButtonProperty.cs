/*
 * Reads and writes a plain text setting without converting it, falling back to Default when the
 * entry is absent.
 */
namespace LanriNia.Communicator.PluginUtilities.ButtonProperties
{
    public class StringButtonProperty : IButtonProperty<string>
    {

        public string Name { get; private set; }
        public string Default{ get; private set;}


        public StringButtonProperty(string name, string defaultValue = "")
         {
            Name = name;
            Default = defaultValue;
         }

        public string GetValue(IPropertyCollection properties)
        {
            // Only an absent entry (null) gives Default, which is "" unless another default is
            // passed. A stored empty string is returned as it is.
            return properties.GetValue(Name) ?? Default;
        }

        public void SetValue(IPropertyCollection properties, string value)
        {
            properties.SetValue(Name, value);
        }

    }
}
