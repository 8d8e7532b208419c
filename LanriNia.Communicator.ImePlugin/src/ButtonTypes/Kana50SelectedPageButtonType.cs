/*
 * Marks a display button as the indicator for Kana keyboard mode. The button always shows a fixed
 * resource text, and its background is tinted while Document.KeyBoardMode is Kana.
 * Document.ChangedKana50 keeps, for each button ID, the color from before tinting, so the tint is
 * applied once and undone when the mode changes. It defines no configurable properties and no
 * editor control.
 */
#region namespaces

using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.ImePlugin.Actions;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.ImePlugin.Usercontrols;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;

#endregion

namespace LanriNia.Communicator.ImePlugin.ButtonTypes
{
    internal class Kana50SelectedPageButtonType : PluginButtonTypeClass<ImePlugin>
    {
        public const string ButtonTypeID = "{8FB9359B-7577-4ccf-AE81-564D4AC27A27}";
        private const byte HighlightColorChange = 80;

        public Kana50SelectedPageButtonType()
            : base(ButtonTypeID, Resources.Kana50SelectedPageButtonType, Resources.KeyboardStateIndicatorDescription, Resources.ImePluginName, Resources.KeyboardStateGroup)
        {
            DefaultCommands = new List<string>();
            DefaultCommands.Add(SetKeyBoardModeAction.CommandID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
				// The text ignores the properties and the mode, so it is the same resource text
				// shown in the setup view.
				button.TextObject.Text = Resources.Page1Page2;
				
                if (Document.KeyBoardMode == KanaKeyBoardMode.Kana)
                {
                    // The button is already tinted; returning keeps the saved original and avoids
                    // tinting twice.
                    if (Document.ChangedKana50.ContainsKey(buttonID))
                    {
                        return;
                    }

                    // Example: color C is saved and the button shows ChangeToSelectedColor(C, 80).
                    // In any other mode the else branch restores C and drops the entry.
                    int backgroundcolor = button.BackgroundColor;
                    Document.ChangedKana50.Add(buttonID, backgroundcolor);
                    button.BackgroundColor = Document.ChangeToSelectedColor(backgroundcolor, HighlightColorChange);
                }
                else
                {
                    if (Document.ChangedKana50.ContainsKey(buttonID))
                    {
                        button.BackgroundColor = Document.ChangedKana50[buttonID];
                        Document.ChangedKana50.Remove(buttonID);
                    }
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			// The setup view uses the same fixed resource text and locks it.
			button.FixedSetupViewText = Resources.Page1Page2;
			button.LockNormalText = true;
        }
    }
}
