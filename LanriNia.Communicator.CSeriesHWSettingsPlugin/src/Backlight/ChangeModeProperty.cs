namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.Backlight
{
    using System.Collections.Generic;
    using Communicator.PluginUtilities.ButtonProperties;


    /// <summary>
    /// This class contains information about the backlight's change mode property.
    /// </summary>
    internal class ChangeModeProperty : EnumButtonProperty<ChangeMode>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeModeProperty" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public ChangeModeProperty(string name)
            : base(name, ChangeMode.Absolute, new Dictionary<ChangeMode, string> { { ChangeMode.Absolute, "0" }, { ChangeMode.Increase, "1" }, { ChangeMode.Decrease, "2" } })
        { } // end of public ChangeModeProperty( string name )
    }//end of internal class ChangeModeProperty : EnumButtonProperty
}  // end of namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.Backlight
