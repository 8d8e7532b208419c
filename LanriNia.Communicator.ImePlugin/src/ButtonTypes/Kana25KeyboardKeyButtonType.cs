/*
 * Exposes a list-style multi-state button type whose entries are the keys of a 25-key kana
 * keyboard supplied by the document. Each button's ListIndex selects a key. At run time the key
 * text from Document.GetKana25KeyBoardKeyAt fills the button, and in the setup view the button
 * shows its 1-based position instead.
 */
using LanriNia.Communicator.ImePlugin.Actions;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.ImePlugin.ButtonTypes
{
    internal class Kana25KeyboardKeyButtonType : MultiStateButtonType<ImePlugin>
    {
        public static string ButtonTypeID
        {
            get { return "{87FBE1CC-742C-41bb-A1D7-8FF91B6AB5E2}"; }
        }

        public Kana25KeyboardKeyButtonType()
            : base(ButtonTypeID, Resources.Kana25KeyboardKeyButtonTypeName,
            Resources.Kana25KeyboardKeyButtonTypeDescription, Resources.ImePluginName, Resources.Keyboards)
        {
            // Marks the type as a list; the methods below address entries through
            // button.ButtonType.ListIndex.
            this.IsList = true;
            this.DefaultCommands = new System.Collections.Generic.List<string>();
            this.DefaultCommands.Add(PressJapaneseKeyBoardKeyAction.CommandID);
        }

        protected override void UpdateButtonAfterSelection(int buttonID, System.Collections.Generic.List<IProperty> properties)
        {
            var button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                var index = button.ButtonType.ListIndex;
                // The text is looked up again for the button's own index after every selection
                // change.
                button.TextObject.Text = this.Document.GetKana25KeyBoardKeyAt(index);
            }
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            ButtonAttributes result = new ButtonAttributes();
            // An index with no key, for which the document returns an empty string, gives a button
            // that cannot be selected; every other index keeps default attributes.
            if (this.Document.GetKana25KeyBoardKeyAt(index) == string.Empty)
            {
                result.Selectable = Tristate.False;
            }
            return result;
        }

        public override void UpdateButtonSetupView(int buttonID, System.Collections.Generic.List<IProperty> properties)
        {
            var button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                var index = button.ButtonType.ListIndex;
                // The setup label counts from one, so ListIndex 0 is labeled "1".
                index++;
                button.FixedSetupViewText = index.ToString();
                button.LockNormalText = true;
            }
        }
    }
}
