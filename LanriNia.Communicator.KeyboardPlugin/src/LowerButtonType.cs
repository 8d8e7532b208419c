/*
 * Button type whose text and highlight follow the page's keyboard state read from the
 * KeyboardDocument. UpdateButton picks one of two configurable texts from the shift flag and the
 * current content. While shift is on it highlights the button, keeping the original colour in
 * ChangedColorsLower so it can be restored once shift is off. StartEdit and StopEdit carry the
 * "lower" and "upper" properties through a LowerUpperUserControl.
 */
namespace LanriNia.Communicator.KeyboardPlugin
{
    using System.Collections.Generic;
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.PluginUtilities;
    using VSCommunicatorLib;

    internal class LowerButtonType : PluginButtonTypeClass<KeyboardDocument>
    {
        public const string ButtonTypeID = "{0D4699B3-D987-471d-ADC2-70A6A3596FDD}";
        private const string OnLowerTextProperty = "lower";
        private const string OnUpperTextProperty = "upper";
        private LowerUpperUserControl _control;

        public LowerButtonType()
            : base("{0D4699B3-D987-471d-ADC2-70A6A3596FDD}", Communicator.KeyboardPlugin.Properties.Resources.LowerCaseButtonTypeName, Communicator.KeyboardPlugin.Properties.Resources.LowerCaseButtonTypeDescription, Communicator.KeyboardPlugin.Properties.Resources.MainGroup, Communicator.KeyboardPlugin.Properties.Resources.SubGroupKeyboardState)
        {
            base.DefaultCommands = new List<string>();
            base.DefaultCommands.Add("{DB7A8807-F6B5-4147-9BAF-92F062637174}");
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = base.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                string pageName = button.Page.Name;
                KeyboardDocument.Content currentContent = base.Document.GetCurrentContent(pageName);
                // The "lower" text (default SmallAbc) is shown when shift is on or the content is
                // upper, signs or digits; otherwise the "upper" text (default BigAbc) is shown.
                // For example, with shift off and content upper, the button shows the lower text.
                if (base.Document.GetShift(pageName) || (((currentContent == KeyboardDocument.Content.upper) || (currentContent == KeyboardDocument.Content.signs)) || (currentContent == KeyboardDocument.Content.digits)))
                {
                    button.TextObject.Text = base.GetPropertyValue(properties, "lower", Communicator.KeyboardPlugin.Properties.Resources.SmallAbc);
                }
                else
                {
                    button.TextObject.Text = base.GetPropertyValue(properties, "upper", Communicator.KeyboardPlugin.Properties.Resources.BigAbc);
                }
                // The highlight depends on shift alone, not on content, so a page showing digits
                // with shift off keeps its normal colour.
                if (base.Document.GetShift(pageName))
                {
                    // The colour is recorded only when it is absent, so repeated updates don't
                    // stack the highlight and the original is kept for restoring.
                    if (!base.Document.ChangedColorsLower.ContainsKey(buttonID))
                    {
                        int key = button.BackgroundColor;
                        base.Document.ChangedColorsLower.Add(buttonID, key);
                        button.BackgroundColor = KeyboardDocument.ChangeToSelectedColor(key, KeyboardDocument.HighlightColorChange);
                    }
                }
                else if (base.Document.ChangedColorsLower.ContainsKey(buttonID))
                {
                    // Restoring and then removing the entry lets a later shift save a fresh
                    // original colour.
                    button.BackgroundColor = base.Document.ChangedColorsLower[buttonID];
                    base.Document.ChangedColorsLower.Remove(buttonID);
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = base.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // The setup view shows the "upper" text, which is what UpdateButton shows with shift
            // off and content that is not upper, signs or digits.
            button.FixedSetupViewText = base.GetPropertyValue(properties, "upper", Communicator.KeyboardPlugin.Properties.Resources.BigAbc);
            button.LockNormalText = true;
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (this._control == null)
            {
                this._control = new LowerUpperUserControl();
            }
            this._control.Lower = base.GetPropertyValue(properties, "lower", Communicator.KeyboardPlugin.Properties.Resources.SmallAbc);
            this._control.Upper = base.GetPropertyValue(properties, "upper", Communicator.KeyboardPlugin.Properties.Resources.BigAbc);
            return this._control;
        }

        /// <summary>
        /// StartEdit has to run first because this reads _control; resetting it makes the next
        /// StartEdit build a fresh control.
        /// </summary>
        public override List<IProperty> StopEdit()
        {
            List<IProperty> list = new List<IProperty>();
            list.Add(new PropertyClass("lower", this._control.Lower));
            list.Add(new PropertyClass("upper", this._control.Upper));
            this._control = null;
            return list;
        }
    }
}
