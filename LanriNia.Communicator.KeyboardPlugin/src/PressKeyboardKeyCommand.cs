/*
 * Declares the key-press command's identity, its resource texts and the two setting names, and
 * marks it as having a settings dialog and as button-only.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;

namespace LanriNia.Communicator.KeyboardPlugin
{
    // Command class
    partial class PressKeyboardKeyCommand : PluginCommandClass<KeyboardDocument>
    {
        public const string CommandID = "{0AC41869-EE0D-4565-BE72-5A485E7E75CE}";
        /// <summary>
        /// Property names shared by Execute, ShowDialog and GetDetails; all three must use the same
        /// strings to find the stored values.
        /// </summary>
        public const string UseSendTextProperty = "SendText";
        public const string RepeatProperty = "Repeat";

        // Variables
        DoContiuouslyDialog _sendingDialog = null;

        public PressKeyboardKeyCommand() : 
            base(CommandID, 
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.PressKeyboardCommandName, 
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.PressKeyboardCommandDescription,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.MainGroup,
            LanriNia.Communicator.KeyboardPlugin.Properties.Resources.SubGroupWriting)
        {
            // activate dialog
            this.HasDialog = true;

            // activate button only
            this.ButtonOnlyCommand = true;
        }
    }
}
