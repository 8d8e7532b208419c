/*
 * Shows on a display button whether the keyboard is in one of the two Qwerty letter modes, and
 * which one, by swapping the button's text and tinting its background. UpdateButton reads
 * Document.KeyBoardMode and picks one of three configurable texts. It uses
 * Document.ChangedCapitalSmall as shared state that maps a button ID to the background color the
 * button had before tinting, so the tint is applied once and can be undone. StartEdit and StopEdit
 * must be called in that order: StartEdit fills a reused editor control from the stored
 * properties, and StopEdit reads the three texts back and drops the control.
 */
#region namespaces

using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.ImePlugin.Actions;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.ImePlugin.Usercontrols;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginUtilities.Displays;

#endregion

namespace LanriNia.Communicator.ImePlugin.ButtonTypes
{
    internal class CapitalSmallButtonType : PluginButtonTypeClass<ImePlugin>
    {
        public const string ButtonTypeID = "{9A2A8A07-E3E7-448d-9D0A-CD019957FC54}";
        /// <summary>
        /// Amount handed to Document.ChangeToSelectedColor when the button is tinted.
        /// </summary>
        private const byte HighlightColorChange = 80;
        private const string NotSelectedProperty = "NotSelected";
        private const string SmallProperty = "Small";
        private const string CapitalProperty = "Capital";

        /// <summary>
        /// Editor control used between StartEdit and StopEdit; StopEdit sets it back to null, so
        /// each edit session after that starts with a new control.
        /// </summary>
        private ContentTextCapitalSmall _control;

        public CapitalSmallButtonType()
            : base(ButtonTypeID, Resources.CapitalSmallButtonTypeName, Resources.KeyboardStateIndicatorDescription, Resources.ImePluginName, Resources.KeyboardStateGroup)
        {
            this.DefaultCommands = new List<string>();
            DefaultCommands.Add(SetKeyBoardModeAction.CommandID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                if (Document.KeyBoardMode == KanaKeyBoardMode.QwertySmall ||
                    Document.KeyBoardMode == KanaKeyBoardMode.QwertyCapital)
                {
                    if (Document.KeyBoardMode == KanaKeyBoardMode.QwertySmall)
                    {
                        button.TextObject.Text = this.GetPropertyValue(properties, SmallProperty, Resources.UpperAbc);
                    }
                    else
                    {
                        button.TextObject.Text = this.GetPropertyValue(properties, CapitalProperty, Resources.SmallAbc);
                    }

                    // A button already in the dictionary is already tinted. Tinting it again would
                    // save the tinted color as the original and compound the change, so only the
                    // text is refreshed.
                    if (Document.ChangedCapitalSmall.ContainsKey(buttonID))
                    {
                        return;
                    }

                    // The untinted color is saved before it is changed so the else branch can
                    // restore it. Example: color C is stored under the button ID, and the button
                    // shows ChangeToSelectedColor(C, 80) until the mode leaves both Qwerty modes.
                    int backgroundcolor = button.BackgroundColor;
                    Document.ChangedCapitalSmall.Add(buttonID, backgroundcolor);
                    button.BackgroundColor = Document.ChangeToSelectedColor(backgroundcolor, HighlightColorChange);
                }
                else
                {
                    button.TextObject.Text = this.GetPropertyValue(properties, NotSelectedProperty, Resources.AbcNotSelected);

                    // Only tinted buttons have an entry. Restoring the color and removing the
                    // entry means a later switch back to Qwerty tints from the true original
                    // again.
                    if (Document.ChangedCapitalSmall.ContainsKey(buttonID))
                    {
                        button.BackgroundColor = Document.ChangedCapitalSmall[buttonID];
                        Document.ChangedCapitalSmall.Remove(buttonID);
                    }
                }
            }
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (this._control == null)
            {
                this._control = new ContentTextCapitalSmall();
            }

            this._control.NotSelected = this.GetPropertyValue(properties, NotSelectedProperty, Resources.AbcNotSelected);
            this._control.SmallAbc = this.GetPropertyValue(properties, SmallProperty, Resources.UpperAbc);
            this._control.CapitalAbc = this.GetPropertyValue(properties, CapitalProperty, Resources.SmallAbc);
            return this._control;
        }

        /// <summary>
        /// Requires StartEdit to have run first, because it reads all three texts from _control;
        /// clearing the field afterwards ends the edit session.
        /// </summary>
        public override List<IProperty> StopEdit()
        {
            List<IProperty> list = new List<IProperty>();
            list.Add(new PropertyClass(NotSelectedProperty, this._control.NotSelected));
            list.Add(new PropertyClass(SmallProperty, this._control.SmallAbc));
            list.Add(new PropertyClass(CapitalProperty, this._control.CapitalAbc));
            this._control = null;
            return list;
        }

        /// <summary>
        /// The setup view always shows the NotSelected text, whatever the current mode, and locks
        /// it against normal text updates.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            button.FixedSetupViewText = this.GetPropertyValue(properties, NotSelectedProperty, Resources.AbcNotSelected);
            button.LockNormalText = true;
        }
    }
}
