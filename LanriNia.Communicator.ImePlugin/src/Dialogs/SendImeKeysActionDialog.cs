/*
 * Builds a key-sequence string in a text box for a send-keys command. Checking the Ctrl, Alt or
 * Shift box appends that modifier's prefix with an opening parenthesis and pushes the modifier on
 * a stack. Unchecking a box closes its group and every group opened after it, so the parentheses
 * stay nested. The Add button appends the chosen special key in braces, and TexToSend reads or
 * presets the whole string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.ImePlugin.Dialogs
{
    public partial class SendImeKeysActionDialog : CommandDialog
    {
        public SendImeKeysActionDialog()
        {
            InitializeComponent();

            // The combo is a drop-down list, so its Text is always one of these names, which the
            // Add button inserts verbatim. Index 0 preselects F1.
            this._specialKeyCombo.Items.Clear();
            this._specialKeyCombo.Items.Add("F1");
            this._specialKeyCombo.Items.Add("F2");
            this._specialKeyCombo.Items.Add("F3");
            this._specialKeyCombo.Items.Add("F4");
            this._specialKeyCombo.Items.Add("F5");
            this._specialKeyCombo.Items.Add("F6");
            this._specialKeyCombo.Items.Add("F7");
            this._specialKeyCombo.Items.Add("F8");
            this._specialKeyCombo.Items.Add("F9");
            this._specialKeyCombo.Items.Add("F10");
            this._specialKeyCombo.Items.Add("F11");
            this._specialKeyCombo.Items.Add("F12");
            this._specialKeyCombo.Items.Add("Insert");
            this._specialKeyCombo.Items.Add("Delete");
            this._specialKeyCombo.Items.Add("Home");
            this._specialKeyCombo.Items.Add("End");
            this._specialKeyCombo.Items.Add("PgUp");
            this._specialKeyCombo.Items.Add("PgDn");
            this._specialKeyCombo.Items.Add("Left");
            this._specialKeyCombo.Items.Add("Right");
            this._specialKeyCombo.Items.Add("Up");
            this._specialKeyCombo.Items.Add("Down");
            this._specialKeyCombo.Items.Add("Enter");
            this._specialKeyCombo.Items.Add("Esc");
            this._specialKeyCombo.Items.Add("BackSpace");
            this._specialKeyCombo.Items.Add("Tab");
            this._specialKeyCombo.Items.Add("Capslock");
            this._specialKeyCombo.Items.Add("ScrollLock");
            this._specialKeyCombo.Items.Add("Break");
            this._specialKeyCombo.Items.Add("Help");
            this._specialKeyCombo.SelectedIndex = 0;
        }

        public string TexToSend
        {
            get { return this._specialText.Text; }
            set { this._specialText.Text = value; }
        }

        /// <summary>
        /// Holds the open modifier groups, innermost on top. Each push matches one opening
        /// parenthesis in the text and each pop matches one closing parenthesis.
        /// </summary>
        private Stack<SpecialKeys> _stack = new Stack<SpecialKeys>();

        /// <summary>
        /// Cleared while ReleaseSpecialKey unchecks boxes in code, so the CheckedChanged events
        /// this raises neither push nor release again.
        /// </summary>
        private bool _shouldReact = true;

        enum SpecialKeys
        {
            none = 0,
            shift = 1,
            ctrl,
            alt
        }

        /// <summary>
        /// Closes every group opened inside key, then closes key itself. Example: checking Shift
        /// then Ctrl gives +(^( with the stack shift, ctrl. Unchecking Shift first releases ctrl,
        /// which clears its box, pops it and appends ). It then pops shift and appends another ),
        /// giving +(^()).
        /// </summary>
        private void ReleaseSpecialKey(SpecialKeys key, bool reactAfter)
        {
            _shouldReact = false;

            switch (key)
            {
                case SpecialKeys.alt:
                    _altSpecialCheck.Checked = false;
                    break;
                case SpecialKeys.ctrl:
                    _ctrlSpecialCheck.Checked = false;
                    break;
                case SpecialKeys.shift:
                    _shiftSpecialCheck.Checked = false;
                    break;
            }

            // Nested calls pass reactAfter as false, so only the outermost call turns event
            // handling back on. key must be on the stack, because Peek throws on an empty stack.
            while (_stack.Peek() != key)
            {
                this.ReleaseSpecialKey(_stack.Peek(), false);
            }
            _stack.Pop();
            this._specialText.Text += ")";
            _shouldReact = reactAfter;
        }

        /// <summary>
        /// All three modifier handlers follow this pattern and differ only in the prefix: + for
        /// Shift, % for Alt and ^ for Ctrl.
        /// </summary>
        private void _shiftSpecialCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (_shouldReact)
            {
                if (this._shiftSpecialCheck.Checked)
                {
                    _stack.Push(SpecialKeys.shift);
                    this._specialText.Text += "+(";
                }
                else
                {
                    this.ReleaseSpecialKey(SpecialKeys.shift, true);
                }
            }
        }

        private void _altSpecialCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (_shouldReact)
            {
                if (this._altSpecialCheck.Checked)
                {
                    _stack.Push(SpecialKeys.alt);
                    this._specialText.Text += "%(";
                }
                else
                {
                    this.ReleaseSpecialKey(SpecialKeys.alt, true);
                }
            }

        }

        private void _ctrlSpecialCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (_shouldReact)
            {
                if (this._ctrlSpecialCheck.Checked)
                {
                    _stack.Push(SpecialKeys.ctrl);
                    this._specialText.Text += "^(";
                }
                else
                {
                    this.ReleaseSpecialKey(SpecialKeys.ctrl, true);
                }
            }
        }

        /// <summary>
        /// Wraps the key name in braces, such as {F5}. The text lands inside whatever modifier
        /// groups are open at that moment.
        /// </summary>
        private void _addButton_Click(object sender, EventArgs e)
        {
            this._specialText.Text += "{" + this._specialKeyCombo.Text + "}";
        }

    }
}
