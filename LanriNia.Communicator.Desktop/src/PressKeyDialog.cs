/*
 * Builds and reads back a modal settings dialog for a key-press command. The caller passes in the
 * previous method, parameter and modifier flags, and the constructor loads them into radio
 * buttons, check boxes and two combos. Once the dialog closes, the read-only properties turn the
 * controls' state back into a method, a parameter string and flags. A fixed list of key names
 * backs the key combo by position, so entry i of the list is the value behind combo item i. Every
 * radio change goes through EnableAndDisable, which keeps enabled only the input that belongs to
 * the chosen method.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Desktop.Properties;
using LanriNia.Communicator.Utilities.Forms;
using System.Drawing;
using LanriNia.Communicator.Utilities.Win32;

namespace LanriNia.Communicator.Desktop
{
	/// <summary>
	/// Inherits its OK and Cancel buttons from CommandDialog; InitializeComponent applies resources
	/// to them and places them in the z-order it sets up.
	/// </summary>
	public class PressKeyDialog : CommandDialog
	{
        /// <summary>
        /// Raw key names, kept in the same order as the _keysComboBox items so that SelectedIndex
        /// indexes this list. The combo shows the GetDescritiveName text, while Perameter returns
        /// the raw entry from here.
        /// </summary>
        private readonly List<string> _virtualKeys = new List<string>();
        #region Wizard Generated Code

        /// <summary>
        /// Container for designer components; Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
		private RadioButton _buttonRadio;
		private RadioButton _customRadio;
		private RadioButton _combinationRadio;
		private ObjectsCombo _objectsCombo;
		private TextBox _customText;
		private CheckBox _continuouslyCheckBox1;
		private RadioButton _thisButtonRadio;
		private CheckBox _spaceAfterCheckBox;
		private CheckBox _altGrCheckBox;
		private CheckBox _altCheckBox;
		private CheckBox _ctrlCheckBox;
		private CheckBox _shiftCheckBox;
		private LabelWithDivider labelWithDivider1;
		private ComboBox _keysComboBox;
		private LabelWithDivider labelWithDivider2;


        #endregion

        /// <summary>
        /// Setting a radio's Checked value in the switch raises its CheckedChanged handler, so
        /// EnableAndDisable already runs there. The call at the end of the constructor is the one
        /// that sees the SpaceAfter value, which is set only after the switch.
        /// </summary>
        public PressKeyDialog(PressKeyCommand.Method previousMethod, string previousParam, bool shift, bool ctrl, bool alt,bool altGr, bool continuously, bool spaceAfter, DisplayObjectCollectionHandler displayObjectCollectionHandler)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            _shiftCheckBox.Checked = shift;
            _ctrlCheckBox.Checked = ctrl;
            _altCheckBox.Checked = alt;
            _altGrCheckBox.Checked = altGr;
            _continuouslyCheckBox1.Checked = continuously;

            // Must run before InitKeyCombo, because that lookup searches _virtualKeys and sets an
            // index on the already filled combo.
            FillWithHotKeys();

            // InitializeComponent leaves the ThisButton radio checked, so the default branch, for
            // None or any other method, keeps that radio on and Method then reports ThisButton.
            switch (previousMethod)
            {
                case PressKeyCommand.Method.Button:
                    _buttonRadio.Checked = true;
                    // Only Button mode hands the previous parameter to the object combo as its
                    // selection; every other branch passes an empty selection.
                    _objectsCombo.Init(false, displayObjectCollectionHandler.GetNamesOfObjectsWithText(), previousParam);
                    break;
                case PressKeyCommand.Method.Custom:
                    _customRadio.Checked = true;
                    _customText.Text = previousParam;
                    _objectsCombo.Init(false, displayObjectCollectionHandler.GetNamesOfObjectsWithText(), string.Empty);
                    break;
                // Combination and HotKey load the same way, but Method reports HotKey for this
                // radio, so a stored Combination comes back as HotKey.
                case PressKeyCommand.Method.Combination:
                    _combinationRadio.Checked = true;
                    _objectsCombo.Init(false, displayObjectCollectionHandler.GetNamesOfObjectsWithText(), string.Empty);
                    InitKeyCombo(previousParam); 
                    break;
                case PressKeyCommand.Method.HotKey:
                    _combinationRadio.Checked = true;
                    _objectsCombo.Init(false, displayObjectCollectionHandler.GetNamesOfObjectsWithText(), string.Empty);
                    InitKeyCombo(previousParam); 
                    break;
                case PressKeyCommand.Method.ThisButton:
                    _thisButtonRadio.Checked = true;
                    // ThisButton is the one case that lists every object rather than only the
                    // objects with text.
                    _objectsCombo.Init(false, displayObjectCollectionHandler.GetNamesOfAllObjects(), string.Empty);
                    break;
                default:
                    _objectsCombo.Init(false, displayObjectCollectionHandler.GetNamesOfObjectsWithText(), string.Empty);
                    break;
            }

            // If the combination radio is checked, EnableAndDisable below unchecks this box again.
            _spaceAfterCheckBox.Checked = spaceAfter;


            EnableAndDisable();
        }

        /// <summary>
        /// Tests the radios in a fixed order and returns the method of the first one checked; with
        /// none checked it returns None.
        /// </summary>
        public PressKeyCommand.Method Method
        {
            get
            {
                if (_buttonRadio.Checked) return PressKeyCommand.Method.Button;
                if (_customRadio.Checked) return PressKeyCommand.Method.Custom;
                if (_combinationRadio.Checked) return PressKeyCommand.Method.HotKey;
                if (_thisButtonRadio.Checked) return PressKeyCommand.Method.ThisButton;
                return PressKeyCommand.Method.None;
            }
        }

        /// <summary>
        /// Returns the value for the chosen method: the object name, the custom text, or the raw
        /// key name at the key combo's index. ThisButton gives an empty string, and so does an
        /// index outside the list.
        /// </summary>
        public string Perameter
        {
            get
            {
                if (_buttonRadio.Checked) return _objectsCombo.ObjectName;
                if (_customRadio.Checked) return _customText.Text;
                // Both bounds are checked, so an unselected combo (index -1) falls through to the
                // empty result instead of indexing the list.
                if (_combinationRadio.Checked) if ((_keysComboBox.SelectedIndex >= 0) && ( _keysComboBox.SelectedIndex < _virtualKeys.Count))
                        return _virtualKeys[_keysComboBox.SelectedIndex];
                
                return string.Empty;
                
            }
        }

        public bool Shift
        {
            get
            {
                return _shiftCheckBox.Checked;
            }
        }

        public bool Ctrl
        {
            get
            {
                return _ctrlCheckBox.Checked;
            }
        }

        public bool Alt
        {
            get
            {
                return _altCheckBox.Checked;
            }
        }

        public bool AltGr
        {
            get
            {
                return _altGrCheckBox.Checked;
            }
        }

        public bool Continuous
        {
            get
            {
                return _continuouslyCheckBox1.Checked;
            }
        }

        public bool SpaceAfter
        {
            get 
            {
                return _spaceAfterCheckBox.Checked;
            }
        }


        /// <summary>
        /// Selects the entry whose key name equals previousParam, ignoring case under the current
        /// culture. For example, "f5" matches "F5" at index 40, which comes after 26 letters and 10
        /// digits. An unknown name selects index 0, and an empty string leaves the selection that
        /// FillWithHotKeys set.
        /// </summary>
        private void InitKeyCombo(string previousParam)
        {
            if (!previousParam.Equals(string.Empty))
            {
                int pos = -1;
                int index = 0;
                foreach (string key in _virtualKeys)
                {
                    if (key.Equals(previousParam, StringComparison.CurrentCultureIgnoreCase))
                    {
                        pos = index;
                        break;
                    }
                    index++;
                }

                if (pos != -1)
                {
                    _keysComboBox.SelectedIndex = pos;
                }
                else
                {
                    _keysComboBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Fills _virtualKeys and then rebuilds the combo from it in the same order, which keeps
        /// the index pairing that Perameter and InitKeyCombo rely on. Both lists are cleared first,
        /// so a repeat call yields the same list rather than duplicates. Saved parameters are
        /// matched by these names, so renaming an entry stops an old parameter from matching it.
        /// </summary>
        private void FillWithHotKeys()
        {
            // Single letters
            _virtualKeys.Clear();
            _virtualKeys.Add("A");
            _virtualKeys.Add("B");
            _virtualKeys.Add("C");
            _virtualKeys.Add("D");
            _virtualKeys.Add("E");
            _virtualKeys.Add("F");
            _virtualKeys.Add("G");
            _virtualKeys.Add("H");
            _virtualKeys.Add("I");
            _virtualKeys.Add("J");
            _virtualKeys.Add("K");
            _virtualKeys.Add("L");
            _virtualKeys.Add("M");
            _virtualKeys.Add("N");
            _virtualKeys.Add("O");
            _virtualKeys.Add("P");
            _virtualKeys.Add("Q");
            _virtualKeys.Add("R");
            _virtualKeys.Add("S");
            _virtualKeys.Add("T");
            _virtualKeys.Add("U");
            _virtualKeys.Add("W");
            _virtualKeys.Add("V");
            _virtualKeys.Add("X");
            _virtualKeys.Add("Y");
            _virtualKeys.Add("Z");

            // Numbers
            _virtualKeys.Add("0");
            _virtualKeys.Add("1");
            _virtualKeys.Add("2");
            _virtualKeys.Add("3");
            _virtualKeys.Add("4");
            _virtualKeys.Add("5");
            _virtualKeys.Add("6");
            _virtualKeys.Add("7");
            _virtualKeys.Add("8");
            _virtualKeys.Add("9");

            // Function keys
            _virtualKeys.Add("F1");
            _virtualKeys.Add("F2");
            _virtualKeys.Add("F3");
            _virtualKeys.Add("F4");
            _virtualKeys.Add("F5");
            _virtualKeys.Add("F6");
            _virtualKeys.Add("F7");
            _virtualKeys.Add("F8");
            _virtualKeys.Add("F9");
            _virtualKeys.Add("F10");
            _virtualKeys.Add("F11");
            _virtualKeys.Add("F12");
            _virtualKeys.Add("F13");
            _virtualKeys.Add("F14");
            _virtualKeys.Add("F15");
            _virtualKeys.Add("F16");

            // Special keys
            _virtualKeys.Add("Insert");
            _virtualKeys.Add("Delete");
            _virtualKeys.Add("Home");
            _virtualKeys.Add("End");
            _virtualKeys.Add("PgUp");
            _virtualKeys.Add("PgDn");
            _virtualKeys.Add("Left");
            _virtualKeys.Add("Right");
            _virtualKeys.Add("Up");
            _virtualKeys.Add("Down");
            _virtualKeys.Add("Enter");
            _virtualKeys.Add("Space");
            _virtualKeys.Add("Esc");
            _virtualKeys.Add("BackSpace");
            _virtualKeys.Add("Tab");
            _virtualKeys.Add("Pause");
            _virtualKeys.Add("Capslock");
            _virtualKeys.Add("PrintScreen");
            _virtualKeys.Add("ScrollLock");
            _virtualKeys.Add("Break");
            _virtualKeys.Add("Help");

            _virtualKeys.Add("Num Lock");
            _virtualKeys.Add("Num 0");
            _virtualKeys.Add("Num 1");
            _virtualKeys.Add("Num 2");
            _virtualKeys.Add("Num 3");
            _virtualKeys.Add("Num 4");
            _virtualKeys.Add("Num 5");
            _virtualKeys.Add("Num 6");
            _virtualKeys.Add("Num 7");
            _virtualKeys.Add("Num 8");
            _virtualKeys.Add("Num 9");
            _virtualKeys.Add("Num *");
            _virtualKeys.Add("Num +");
            _virtualKeys.Add("Num Enter");
            _virtualKeys.Add("Num -");
            _virtualKeys.Add("Num ,");
            _virtualKeys.Add("Num /");

            _virtualKeys.Add("VK_OEM_1");
            _virtualKeys.Add("VK_OEM_2");
            _virtualKeys.Add("VK_OEM_3");
            _virtualKeys.Add("VK_OEM_4");
            _virtualKeys.Add("VK_OEM_5");
            _virtualKeys.Add("VK_OEM_6");
            _virtualKeys.Add("VK_OEM_7");

            _virtualKeys.Add("VK_OEM_PLUS");
            _virtualKeys.Add("VK_OEM_MINUS");
            _virtualKeys.Add("VK_OEM_COMMA");
            _virtualKeys.Add("VK_OEM_PERIOD");

            _virtualKeys.Add("VK_OEM_102");

            // BeginUpdate and EndUpdate hold off redrawing while the items are added one by one.
            _keysComboBox.BeginUpdate();
            _keysComboBox.Items.Clear();

            foreach (string key in _virtualKeys)
            {
                _keysComboBox.Items.Add(GetDescritiveName(key));
            }

            _keysComboBox.EndUpdate();
            // Starts on the first entry so the combo always has a selection; InitKeyCombo may move
            // it later.
            _keysComboBox.SelectedIndex = 0;

        }

        /// <summary>
        /// Enables only the input that belongs to the checked radio; with ThisButton checked, all
        /// three inputs stay disabled. Combination mode disables and unchecks SpaceAfter, and
        /// leaving that mode re-enables the box without restoring its earlier tick.
        /// </summary>
        void EnableAndDisable()
        {
            _customText.Enabled = _customRadio.Checked;
            _objectsCombo.Enabled = _buttonRadio.Checked;
            _keysComboBox.Enabled = _combinationRadio.Checked;

            if (_combinationRadio.Checked)
            {
                _spaceAfterCheckBox.Enabled = false;
                _spaceAfterCheckBox.Checked = false;
            }
            else
            {
                _spaceAfterCheckBox.Enabled = true;
            }

        }


        /// <summary>
        /// Turns a stored key name into combo text. The OEM entries pass their virtual-key code to
        /// GetKeyNameText, so the label shows the name the system reports for that key. The four
        /// punctuation entries use fixed symbols, and every other name is shown as it stands.
        /// </summary>
        private string GetDescritiveName(string key)
        {
            if (key.Equals("VK_OEM_1")) return "OEM 1 (" + GetKeyNameText(0xBA) + ")";
            if (key.Equals("VK_OEM_2")) return "OEM 2 (" + GetKeyNameText(0xBF) + ")";
            if (key.Equals("VK_OEM_3")) return "OEM 3 (" + GetKeyNameText(0xC0) + ")";
            if (key.Equals("VK_OEM_4")) return "OEM 4 (" + GetKeyNameText(0xDB) + ")";
            if (key.Equals("VK_OEM_5")) return "OEM 5 (" + GetKeyNameText(0xDC) + ")";
            if (key.Equals("VK_OEM_6")) return "OEM 6 (" + GetKeyNameText(0xDD) + ")";
            if (key.Equals("VK_OEM_7")) return "OEM 7 (" + GetKeyNameText(0xDE) + ")";

            if (key.Equals("VK_OEM_PLUS")) return "+";
            if (key.Equals("VK_OEM_MINUS")) return "-";
            if (key.Equals("VK_OEM_COMMA")) return ",";
            if (key.Equals("VK_OEM_PERIOD")) return ".";

            if (key.Equals("VK_OEM_102")) return "OEM 102 (" + GetKeyNameText(0xE2) + ")";
            
            return key;
        }

        /// <summary>
        /// Converts a virtual-key code through MapVirtualKey with map type 0, then passes the
        /// result to GetKeyNameText shifted left by 16, because that call's lParam carries the scan
        /// code from bit 16 upward. The name is written into a 100-character buffer and read back
        /// as a string.
        /// </summary>
        private string GetKeyNameText(int virtualKeyCode)
        {
            System.Int32 scanCode = User.MapVirtualKey(virtualKeyCode, 0x00);                 
            StringBuilder buffer = new StringBuilder(100);
            User.GetKeyNameText(scanCode << 16 , buffer, 100);
            return buffer.ToString();
        }

        #region Wizard Generated Code

        /// <summary>
        /// Every radio handler re-runs EnableAndDisable. A radio switch raises CheckedChanged on
        /// both the radio turned off and the one turned on, so it runs twice per switch.
        /// </summary>
        private void ButtonRadioCheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        private void CustomRadioCheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        private void CombinationRadioCheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        private void ThisButtonRadioCheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        private void ContinuouslyCheckBox1CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose, not when called with
			// disposing false.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the controls and applies sizes, positions and texts from the form's resources;
		/// the ThisButton radio starts checked here. Each SetChildIndex call moves its control to
		/// index 0, so the last control moved ends up first in the z-order.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PressKeyDialog));
            this._buttonRadio = new System.Windows.Forms.RadioButton();
            this._customRadio = new System.Windows.Forms.RadioButton();
            this._combinationRadio = new System.Windows.Forms.RadioButton();
            this._objectsCombo = new LanriNia.Communicator.PluginUtilities.Displays.ObjectsCombo();
            this._customText = new System.Windows.Forms.TextBox();
            this._continuouslyCheckBox1 = new System.Windows.Forms.CheckBox();
            this._thisButtonRadio = new System.Windows.Forms.RadioButton();
            this._spaceAfterCheckBox = new System.Windows.Forms.CheckBox();
            this._altGrCheckBox = new System.Windows.Forms.CheckBox();
            this._altCheckBox = new System.Windows.Forms.CheckBox();
            this._ctrlCheckBox = new System.Windows.Forms.CheckBox();
            this._shiftCheckBox = new System.Windows.Forms.CheckBox();
            this.labelWithDivider1 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._keysComboBox = new System.Windows.Forms.ComboBox();
            this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            // 
            // _buttonRadio
            // 
            resources.ApplyResources(this._buttonRadio, "_buttonRadio");
            this._buttonRadio.Name = "_buttonRadio";
            this._buttonRadio.UseVisualStyleBackColor = true;
            this._buttonRadio.CheckedChanged += new System.EventHandler(this.ButtonRadioCheckedChanged);
            // 
            // _customRadio
            // 
            resources.ApplyResources(this._customRadio, "_customRadio");
            this._customRadio.Name = "_customRadio";
            this._customRadio.UseVisualStyleBackColor = true;
            this._customRadio.CheckedChanged += new System.EventHandler(this.CustomRadioCheckedChanged);
            // 
            // _combinationRadio
            // 
            resources.ApplyResources(this._combinationRadio, "_combinationRadio");
            this._combinationRadio.Name = "_combinationRadio";
            this._combinationRadio.UseVisualStyleBackColor = true;
            this._combinationRadio.CheckedChanged += new System.EventHandler(this.CombinationRadioCheckedChanged);
            // 
            // _objectsCombo
            // 
            this._objectsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this._objectsCombo, "_objectsCombo");
            this._objectsCombo.Name = "_objectsCombo";
            // 
            // _customText
            // 
            resources.ApplyResources(this._customText, "_customText");
            this._customText.Name = "_customText";
            // 
            // _continuouslyCheckBox1
            // 
            resources.ApplyResources(this._continuouslyCheckBox1, "_continuouslyCheckBox1");
            this._continuouslyCheckBox1.Name = "_continuouslyCheckBox1";
            this._continuouslyCheckBox1.UseVisualStyleBackColor = true;
            this._continuouslyCheckBox1.CheckedChanged += new System.EventHandler(this.ContinuouslyCheckBox1CheckedChanged);
            // 
            // _thisButtonRadio
            // 
            this._thisButtonRadio.Checked = true;
            resources.ApplyResources(this._thisButtonRadio, "_thisButtonRadio");
            this._thisButtonRadio.Name = "_thisButtonRadio";
            this._thisButtonRadio.TabStop = true;
            this._thisButtonRadio.UseVisualStyleBackColor = true;
            this._thisButtonRadio.CheckedChanged += new System.EventHandler(this.ThisButtonRadioCheckedChanged);
            // 
            // _spaceAfterCheckBox
            // 
            resources.ApplyResources(this._spaceAfterCheckBox, "_spaceAfterCheckBox");
            this._spaceAfterCheckBox.Name = "_spaceAfterCheckBox";
            this._spaceAfterCheckBox.UseVisualStyleBackColor = true;
            // 
            // _altGrCheckBox
            // 
            resources.ApplyResources(this._altGrCheckBox, "_altGrCheckBox");
            this._altGrCheckBox.Name = "_altGrCheckBox";
            this._altGrCheckBox.UseVisualStyleBackColor = true;
            // 
            // _altCheckBox
            // 
            resources.ApplyResources(this._altCheckBox, "_altCheckBox");
            this._altCheckBox.Name = "_altCheckBox";
            this._altCheckBox.UseVisualStyleBackColor = true;
            // 
            // _ctrlCheckBox
            // 
            resources.ApplyResources(this._ctrlCheckBox, "_ctrlCheckBox");
            this._ctrlCheckBox.Name = "_ctrlCheckBox";
            this._ctrlCheckBox.UseVisualStyleBackColor = true;
            // 
            // _shiftCheckBox
            // 
            resources.ApplyResources(this._shiftCheckBox, "_shiftCheckBox");
            this._shiftCheckBox.Name = "_shiftCheckBox";
            this._shiftCheckBox.UseVisualStyleBackColor = true;
            // 
            // labelWithDivider1
            // 
            this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider1.Gap = 10;
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.Name = "labelWithDivider1";
            // 
            // _keysComboBox
            // 
            this._keysComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._keysComboBox.FormattingEnabled = true;
            resources.ApplyResources(this._keysComboBox, "_keysComboBox");
            this._keysComboBox.Name = "_keysComboBox";
            // 
            // labelWithDivider2
            // 
            this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider2.Gap = 10;
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this._keysComboBox);
            this.Controls.Add(this.labelWithDivider1);
            this.Controls.Add(this._altGrCheckBox);
            this.Controls.Add(this._altCheckBox);
            this.Controls.Add(this._ctrlCheckBox);
            this.Controls.Add(this._shiftCheckBox);
            this.Controls.Add(this._spaceAfterCheckBox);
            this.Controls.Add(this._thisButtonRadio);
            this.Controls.Add(this._customText);
            this.Controls.Add(this._customRadio);
            this.Controls.Add(this._objectsCombo);
            this.Controls.Add(this._buttonRadio);
            this.Controls.Add(this._combinationRadio);
            this.Controls.Add(this._continuouslyCheckBox1);
            this.Name = "PressKeyDialog";
            this.Controls.SetChildIndex(this._continuouslyCheckBox1, 0);
            this.Controls.SetChildIndex(this._combinationRadio, 0);
            this.Controls.SetChildIndex(this._buttonRadio, 0);
            this.Controls.SetChildIndex(this._objectsCombo, 0);
            this.Controls.SetChildIndex(this._customRadio, 0);
            this.Controls.SetChildIndex(this._customText, 0);
            this.Controls.SetChildIndex(this._thisButtonRadio, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._spaceAfterCheckBox, 0);
            this.Controls.SetChildIndex(this._shiftCheckBox, 0);
            this.Controls.SetChildIndex(this._ctrlCheckBox, 0);
            this.Controls.SetChildIndex(this._altCheckBox, 0);
            this.Controls.SetChildIndex(this._altGrCheckBox, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this._keysComboBox, 0);
            this.Controls.SetChildIndex(this.labelWithDivider2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
