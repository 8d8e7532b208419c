/*
 * Marks a display button as the indicator for the numeric keyboard mode. Its text comes from a
 * configurable property, and its background is tinted while Document.KeyBoardMode is Number.
 * Document.ChangedColorsDigits holds, for each button ID, the color from before tinting, so the
 * tint is applied once per stay in Number mode and undone when the mode changes. StartEdit loads
 * the text into a reused editor control, and StopEdit must follow it to read the text back and
 * release the control.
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
    internal class DigitsButtonType : PluginButtonTypeClass<ImePlugin>
    {
        public const string ButtonTypeID = "{D581C47F-4FF0-4f0e-A4A4-5AE90AA3F8A3}";
        private const byte HighlightColorChange = 80;
        private const string TextProperty = "text";

        private ContentTextUserControl _control;

        public DigitsButtonType()
            : base(ButtonTypeID, Resources.Numbers, Resources.KeyboardStateIndicatorDescription, Resources.ImePluginName, Resources.KeyboardStateGroup)
        {
            this.DefaultCommands = new List<string>();
            DefaultCommands.Add(SetKeyBoardModeAction.CommandID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // The text is set on every update whatever the mode; only the background depends
                // on the mode.
                button.TextObject.Text = this.GetPropertyValue(properties, TextProperty, Resources.Digits123);

                if (Document.KeyBoardMode == KanaKeyBoardMode.Number)
                {
                    // The button is already tinted. Returning here keeps the saved original intact
                    // and avoids tinting an already tinted color.
                    if (Document.ChangedColorsDigits.ContainsKey(buttonID))
                    {
                        return;
                    }

                    // Example: a button with color C in Number mode stores C under its ID and
                    // shows ChangeToSelectedColor(C, 80). Once the mode changes, the else branch
                    // puts C back and removes the entry.
                    int backgroundcolor = button.BackgroundColor;
                    Document.ChangedColorsDigits.Add(buttonID, backgroundcolor);
                    button.BackgroundColor = Document.ChangeToSelectedColor(backgroundcolor, HighlightColorChange);
                }
                else
                {
                    if (Document.ChangedColorsDigits.ContainsKey(buttonID))
                    {
                        button.BackgroundColor = Document.ChangedColorsDigits[buttonID];
                        Document.ChangedColorsDigits.Remove(buttonID);
                    }
                }
            }
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (this._control == null)
            {
                this._control = new ContentTextUserControl();
            }

            this._control.ButtonText = this.GetPropertyValue(properties, TextProperty, Resources.Digits123);

            return this._control;
        }

        public override List<IProperty> StopEdit()
        {
            List<IProperty> list = new List<IProperty>();
            // Reads from _control, so StartEdit must have run first.
            list.Add(new PropertyClass(TextProperty, this._control.ButtonText));
            // Clearing the control ends the edit session; the next StartEdit creates a new
            // control.
            this._control = null;
            return list;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            button.FixedSetupViewText = this.GetPropertyValue(properties, TextProperty, Resources.Digits123);
            button.LockNormalText = true;
        }
    }
}
