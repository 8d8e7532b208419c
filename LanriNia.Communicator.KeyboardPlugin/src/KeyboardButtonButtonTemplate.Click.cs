/*
 * Describes a button template that runs a new PressKeyboardKeyCommand on buttons of the key button
 * type, with its name, description and group texts read from resources.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.KeyboardPlugin
{
    /// <summary>
    /// Template class that represents Keyboard Button buttons which calls the
    /// right PressKeyboardCommand with the correct values.
    /// </summary>
    public class KeyboardButtonButtonTemplate : PluginButtonTemplateClass<KeyboardDocument>
    {
        /// <summary>
        /// The first type ID is written out literally and equals ButtonTypeKey.typeID, so a change
        /// to that constant does not reach this template.
        /// </summary>
        public KeyboardButtonButtonTemplate()
            : base("{FAEADB85-F024-4fb6-8D43-FE3B84CF1E5D}",
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.TemplateNameKeyboardButton,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.TemplateDescriptionKeyboardButton,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.MainGroup,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.SubGroupWriting,
            new PressKeyboardKeyCommand(),
            "{9CF14461-8749-4fa4-B704-F27BE04D3ED4}",
            "{00B2A9E5-3504-4465-A70E-6DF756B38A24}")
        {
        }
    }
}
