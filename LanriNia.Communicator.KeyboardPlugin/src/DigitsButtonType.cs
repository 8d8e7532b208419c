/*
 * Button type that shows a configurable text and highlights the button while its page shows
 * digits. UpdateButton sets the text, then checks the page's current content. On switching to
 * digits it saves the button's colour in the document's ChangedColorsDigits and applies the
 * highlight, and on leaving digits it restores that colour and drops the entry. StartEdit and
 * StopEdit carry the "text" property through a ContentTextUserControl.
 */
namespace LanriNia.Communicator.KeyboardPlugin
{
    using System.Collections.Generic;
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.PluginUtilities;
    using VSCommunicatorLib;

    internal class DigitsButtonType : PluginButtonTypeClass<KeyboardDocument>
    {
        public const string ButtonTypeID = "{C61C17B7-26CE-4cb5-88EB-4AFD2C82EABC}";
        private const string TextProperty = "text";
        private ContentTextUserControl _control;

        public DigitsButtonType()
            : base("{C61C17B7-26CE-4cb5-88EB-4AFD2C82EABC}", Properties.Resources.DigitsButtonTypeName, Properties.Resources.DigitsButtonTypeDescription, Communicator.KeyboardPlugin.Properties.Resources.MainGroup, Communicator.KeyboardPlugin.Properties.Resources.SubGroupKeyboardState)
        {
            // Digits buttons start with this one command, which LowerButtonType also uses as its
            // default.
            base.DefaultCommands = new List<string>();
            base.DefaultCommands.Add("{DB7A8807-F6B5-4147-9BAF-92F062637174}");
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = base.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                string pageName = button.Page.Name;
                button.TextObject.Text = base.GetPropertyValue(properties, "text", Communicator.KeyboardPlugin.Properties.Resources.Digits123);
                if (base.Document.GetCurrentContent(pageName) == KeyboardDocument.Content.digits)
                {
                    // The colour is saved only once per button, so repeated updates don't apply
                    // the highlight on top of an already changed colour, and the true original is
                    // kept for restoring.
                    if (!base.Document.ChangedColorsDigits.ContainsKey(buttonID))
                    {
                        int key = button.BackgroundColor;
                        base.Document.ChangedColorsDigits.Add(buttonID, key);
                        button.BackgroundColor = KeyboardDocument.ChangeToSelectedColor(key, KeyboardDocument.HighlightColorChange);
                    }
                }
                else if (base.Document.ChangedColorsDigits.ContainsKey(buttonID))
                {
                    // Restoring and then removing the entry lets the next switch to digits save a
                    // fresh original colour.
                    button.BackgroundColor = base.Document.ChangedColorsDigits[buttonID];
                    base.Document.ChangedColorsDigits.Remove(buttonID);
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = base.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            button.FixedSetupViewText = base.GetPropertyValue(properties, "text", Communicator.KeyboardPlugin.Properties.Resources.Digits123);
            button.LockNormalText = true;
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (this._control == null)
            {
                this._control = new ContentTextUserControl();
            }
            this._control.ButtonText = base.GetPropertyValue(properties, "text", Communicator.KeyboardPlugin.Properties.Resources.Digits123);
            return this._control;
        }

        /// <summary>
        /// StartEdit has to run first because this reads _control; clearing it afterwards makes the
        /// next StartEdit create a new control.
        /// </summary>
        public override List<IProperty> StopEdit()
        {
            List<IProperty> list = new List<IProperty>();
            list.Add(new PropertyClass("text", this._control.ButtonText));
            this._control = null;
            return list;
        }
    }
}
