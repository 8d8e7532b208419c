/*
 * Marks a display button as the indicator for the Kana and Qwerty letter modes together. In any of
 * those three modes the button is tinted and shows one of two configurable texts; otherwise it
 * shows a third text and its original color. Document.ChangedRomajiKana maps a button ID to the
 * color from before tinting, so a move between these modes keeps a single tint, and only leaving
 * all three restores it. It sets no default commands and offers no editor control.
 */
#region namespaces

using System.Collections.Generic;
using LanriNia.Communicator.ImePlugin.Actions;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.ImePlugin.Usercontrols;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;

#endregion

namespace LanriNia.Communicator.ImePlugin.ButtonTypes 
{
    internal class KanaRomajiButtonType : PluginButtonTypeClass<ImePlugin>
    {
        public const string ButtonTypeID = "{6CBE644A-9082-40cf-95E7-D14EE7DF1D75}";
        private const byte HighlightColorChange = 80;
        private const string NotSelectedProperty = "NotSelected";
        private const string KanaProperty = "Kana";
        private const string AbcProperty = "ABC";

        public KanaRomajiButtonType() 
            : base(ButtonTypeID, Resources.RomajiKanaButtonTypeName, Resources.KeyboardStateIndicatorDescription, Resources.ImePluginName, Resources.KeyboardStateGroup)
        {
           
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                if (Document.KeyBoardMode == KanaKeyBoardMode.Kana ||
                    Document.KeyBoardMode == KanaKeyBoardMode.QwertyCapital ||
                    Document.KeyBoardMode == KanaKeyBoardMode.QwertySmall)
                {
                    // The Qwerty modes show the Kana property text, which defaults to a kana
                    // literal. Kana mode shows the ABC property, whose default is the property key
                    // string itself.
                    if (Document.KeyBoardMode == KanaKeyBoardMode.QwertyCapital ||
                        Document.KeyBoardMode == KanaKeyBoardMode.QwertySmall)
                    {
                        button.TextObject.Text = this.GetPropertyValue(properties, KanaProperty, "かな");
                    }
                    else
                    {
                        button.TextObject.Text = this.GetPropertyValue(properties, AbcProperty, AbcProperty);
                    }

                    // Switching between Kana and a Qwerty mode finds the entry here and keeps the
                    // existing tint, so only the text changes.
                    if (Document.ChangedRomajiKana.ContainsKey(buttonID))
                    {
                        return;
                    }

                    // Example: color C is saved and the button shows ChangeToSelectedColor(C, 80)
                    // until the mode leaves all three letter modes.
                    int backgroundcolor = button.BackgroundColor;
                    Document.ChangedRomajiKana.Add(buttonID, backgroundcolor);
                    button.BackgroundColor = Document.ChangeToSelectedColor(backgroundcolor, HighlightColorChange);
                }
                else
                {
                    button.TextObject.Text = this.GetPropertyValue(properties, NotSelectedProperty, "Kana/ABC");

                    // Only a tinted button has an entry. Restoring and removing it lets the next
                    // entry into a letter mode tint from the original color.
                    if (Document.ChangedRomajiKana.ContainsKey(buttonID))
                    {
                        button.BackgroundColor = Document.ChangedRomajiKana[buttonID];
                        Document.ChangedRomajiKana.Remove(buttonID);
                    }
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // The setup view shows the NotSelected text, falling back to a fixed literal, and
            // locks it whatever the current mode.
            button.FixedSetupViewText = this.GetPropertyValue(properties, NotSelectedProperty, "Kana/ABC");
            button.LockNormalText = true;
        }
    }
}
