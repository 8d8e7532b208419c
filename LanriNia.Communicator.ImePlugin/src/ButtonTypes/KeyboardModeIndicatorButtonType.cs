#region namespaces

using System.Collections.Generic;
using LanriNia.Communicator.ImePlugin.Actions;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.ImePlugin.Usercontrols;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;

#endregion

namespace LanriNia.Communicator.ImePlugin.ButtonTypes
{
    /// <summary>
    /// Indicator button for one keyboard mode, as DigitsButtonType is for Number mode: its text is
    /// fixed, and its background is highlighted only while the keyboard is in that mode.
    /// </summary>
    internal abstract class KeyboardModeIndicatorButtonType : PluginButtonTypeClass<ImePlugin>
    {
        private const byte HighlightColorChange = 80;
        private const string TextProperty = "text";

        private readonly KanaKeyBoardMode _mode;
        private readonly string _defaultText;
        private ContentTextUserControl _control;

        protected KeyboardModeIndicatorButtonType(string id, string name, KanaKeyBoardMode mode, string defaultText)
            : base(id, name, Resources.KeyboardStateIndicatorDescription, Resources.ImePluginName, Resources.KeyboardStateGroup)
        {
            _mode = mode;
            _defaultText = defaultText;
            this.DefaultCommands = new List<string>();
            DefaultCommands.Add(SetKeyBoardModeAction.CommandID);
        }

        /// <summary>The original background colours of the buttons highlighted now.</summary>
        protected abstract Dictionary<int, int> ChangedColors { get; }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                button.TextObject.Text = this.GetPropertyValue(properties, TextProperty, _defaultText);

                if (Document.KeyBoardMode == _mode)
                {
                    if (ChangedColors.ContainsKey(buttonID))
                    {
                        return;
                    }

                    int backgroundcolor = button.BackgroundColor;
                    ChangedColors.Add(buttonID, backgroundcolor);
                    button.BackgroundColor = Document.ChangeToSelectedColor(backgroundcolor, HighlightColorChange);
                }
                else if (ChangedColors.ContainsKey(buttonID))
                {
                    button.BackgroundColor = ChangedColors[buttonID];
                    ChangedColors.Remove(buttonID);
                }
            }
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (this._control == null)
            {
                this._control = new ContentTextUserControl();
            }

            this._control.ButtonText = this.GetPropertyValue(properties, TextProperty, _defaultText);

            return this._control;
        }

        public override List<IProperty> StopEdit()
        {
            List<IProperty> list = new List<IProperty>();
            list.Add(new PropertyClass(TextProperty, this._control.ButtonText));
            this._control = null;
            return list;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            button.FixedSetupViewText = this.GetPropertyValue(properties, TextProperty, _defaultText);
            button.LockNormalText = true;
        }
    }
}
