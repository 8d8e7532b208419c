using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using System.Windows.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.KeyboardPlugin
{
    /// <summary>
    /// Template class that represents Keyboard Write Button buttons which calls 
    /// the right input command with the correct values, whereas the input text
    /// is written directly into the message window.
    /// </summary>
    public class KeyboardButtonWriteButtonTemplate : PluginButtonTemplateClass<KeyboardDocument>
    {
        /// <summary>
        /// As in KeyboardButtonButtonTemplate, the first literal equals ButtonTypeKey.typeID and
        /// must be kept in step. The second is a GUID of its own.
        /// </summary>
        public KeyboardButtonWriteButtonTemplate()
            : base("{E9B8C077-22C1-4d4a-9ECC-07361112D07A}",
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.TemplateNameKeyboardWriteButton,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.TemplateDescriptionKeyboardWriteButton,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.MainGroup,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.SubGroupWriting,
            new PressKeyboardKeyCommand(),
            "{9CF14461-8749-4fa4-B704-F27BE04D3ED4}",
            "{A437DB15-DC94-426f-97EC-4E7C69E55C47}")
        {
        }
    }
}
