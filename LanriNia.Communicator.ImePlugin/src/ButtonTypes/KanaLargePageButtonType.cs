/*
 * Exposes a list-style multi-state button type whose entries are the large pages of the kana
 * keyboard, named by the document. Each button's ListIndex picks a page. At run time
 * Document.GetKanaLargePageNameAt gives the button its text, an index with no name becomes
 * unselectable, and the setup view shows the 1-based position.
 */
using LanriNia.Communicator.ImePlugin.Actions;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.ImePlugin.ButtonTypes
{
    internal class KanaLargePageButtonType : MultiStateButtonType<ImePlugin>
    {
        public static string ButtonTypeID
        {
            get { return "{7E72033A-FB9D-4eb9-8097-A2866C448AB5}"; }
        }

        public KanaLargePageButtonType()
            : base(ButtonTypeID, Resources.KanaLargePageButtonTypeName,
            Resources.KanaLargePageButtonTypeDescription, Resources.ImePluginName, Resources.Keyboards)
        {
            // Marks the type as a list; each button reads its entry through
            // button.ButtonType.ListIndex.
            this.IsList = true;
            this.DefaultCommands = new System.Collections.Generic.List<string>();
            this.DefaultCommands.Add(SetHiraganaLargePageAction.CommandID);
        }

        protected override void UpdateButtonAfterSelection(int buttonID, System.Collections.Generic.List<IProperty> properties)
        {
            var button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                var index = button.ButtonType.ListIndex;
                button.TextObject.Text = this.Document.GetKanaLargePageNameAt(index);
            }
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            ButtonAttributes result = new ButtonAttributes();
            // An empty name marks an index with no page. Such buttons get Selectable set to False,
            // and all others keep default attributes.
            if (this.Document.GetKanaLargePageNameAt(index) == string.Empty)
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
                // The setup label is 1-based: ListIndex 2 shows "3".
                index++;
                button.FixedSetupViewText = index.ToString();
                button.LockNormalText = true;
            }
        }
    }
}
