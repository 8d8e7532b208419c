/*
 * Pairs a ButtonAttributes built from a display button with a context string. The context is fixed
 * when the object is constructed, while Attributes can be replaced afterwards.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.KeyboardPlugin
{
    public class DisplayButtonProperties
    {
        private ButtonAttributes _attributes;
        public ButtonAttributes Attributes { get { return _attributes; } set { _attributes = value; } }
        public string SpecialContext { get { return _specialContext; } }
        private string _specialContext = @"";

        public DisplayButtonProperties(string context, IDisplayButton displayButton)
        {
            // Appending to the empty initial value means a null context yields an empty string
            // rather than null.
            _specialContext += context;
            _attributes = new ButtonAttributes(displayButton);
        }
    }
}
