using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.HomePage.PluginProperties
{
    /// <summary>
    /// Home page configurable property determined whether the selected display onscreen preview is shown.
    /// </summary>
    internal class ShowActiveSelectedDisplay : PluginPropertyClass<HomePageDocument>
    {
        public const string PluginPropertyID = "{DC9A5140-9ACE-4257-9A68-6F5EC7E85458}";

        /// <summary>
        /// The checkbox is off by default, stored as the string form of false.
        /// </summary>
        public ShowActiveSelectedDisplay() : base(PluginPropertyID, PluginPropertyType.ptCheckbox, false.ToString())
        {
            
        }
    }
}
