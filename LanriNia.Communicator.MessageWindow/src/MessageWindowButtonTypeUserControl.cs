/*
 * Edits the settings of a button: whether it shows text only, whether a mouse click moves the
 * cursor, its picture size, and how it is connected. The caller hands in the list of plugin
 * variables and the ID of the currently connected variable before the control loads; the Load
 * handler then fills the combo box with variable names and selects the one whose ID matches.
 * Reading ConnectedVariable later maps the selected name back to an ID through the same list. Two
 * CheckedChanged handlers keep the combo box and the custom-name text box enabled only while their
 * radio button is checked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.MessageWindow
{
    public partial class MessageWindowButtonTypeUserControl : ButtonPropertiesUserControl
    {
        /// <summary>
        /// Need when setting value
        /// </summary>
        string _currentConnectionVariable = "";

        /// <summary>
        /// Need to save for new panels.
        /// </summary>
        List<IPluginVariable> _pluginVariables = new List<IPluginVariable>();

        /// <summary>
        /// Only stored here; the combo box is filled from this list in the Load handler, so a list
        /// set after the control has loaded is not shown, though ConnectedVariable still searches
        /// it.
        /// </summary>
        public List<IPluginVariable> Variables
        {
            set { _pluginVariables = value; }
        }

        /// <summary>
        /// If show only text. 
        /// </summary>
        public bool ShowTextOnly
        {
            get
            {
                return _checkOnlyShowText.Checked;
            }
            set
            {
                _checkOnlyShowText.Checked = value;
            }
        }

        /// <summary>
        /// Move cursor on mouse click
        /// </summary>
        public bool MoveCUrsorOnMouseClick
        {
            get
            {
                return _moveCursorCheckBox.Checked;
            }
            set
            {
                _moveCursorCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Side of picture
        /// </summary>
        public int PictureSize
        {
            get
            {
                // The designer limits the box to values from 10 to 1000, starting at 50.
                return Convert.ToInt32(_pictureSizeNumBox.Value);
            }
            set
            {
                // Values outside 10 to 1000 make NumericUpDown throw ArgumentOutOfRangeException
                // rather than clamp.
                _pictureSizeNumBox.Value = value;
            }
        }




        /// <summary>
        /// What kind of connection this button
        /// </summary>
        public enum ConnectedType
        {
            None,
            variable,
            groupe,
            active,
            list
        }

        /// <summary>
        /// custom name
        /// </summary>
        public string ConnectedTo
        {
            get
            {
                // Trimmed on read, so surrounding spaces typed by the user are dropped; the setter
                // stores the text as given.
                return _customConnectionNameTextBox.Text.Trim();
            }
            set
            {
                _customConnectionNameTextBox.Text = value;
            }
        }

        /// <summary>
        /// How button can be connected
        /// </summary>
        public ConnectedType ConnectionType
        {

            get
            {
                // Checked in a fixed order: no connection, variable, custom name, and anything
                // else falls through to active.
                if (_noConnectedToRadioButton.Checked)
                {
                    return ConnectedType.None;
                }

                if (_connectedRadioButton.Checked)
                {
                    return ConnectedType.variable;
                }
                if (_customConectionNameCheckBox.Checked)
                {

                    // A custom-name choice with an empty text box counts as no connection; the
                    // test uses the untrimmed text, so a box holding only spaces returns groupe
                    // while ConnectedTo returns an empty string.
                    if (_customConnectionNameTextBox.Text.Length == 0)
                    {
                        return ConnectedType.None;
                    }
                    else
                    {
                        return ConnectedType.groupe;
                    }
                }
                // Returned when the active button is checked and also when none of the four is.
                return ConnectedType.active;
            }
            set
            {
                // ConnectedType.list has no case, so assigning it leaves the current selection
                // unchanged.
                switch (value)
                {
                    case ConnectedType.None:
                        _noConnectedToRadioButton.Checked = true; break;
                    case ConnectedType.variable:
                        _connectedRadioButton.Checked = true; break;
                    case ConnectedType.groupe:
                        _customConectionNameCheckBox.Checked = true; break;
                    case ConnectedType.active:
                        _activeRadioButton.Checked = true; break;
                }
            }
        }


        public string ConnectedVariable
        {
            get
            {
                // Returns an ID only when the variable option is chosen and an item is selected;
                // otherwise, or when no variable's name matches the selected item, it returns an
                // empty string.
                if (_connectedRadioButton.Checked && comboBox1.SelectedIndex != -1)
                {

                    foreach (IPluginVariable variable in _pluginVariables)
                    {
                        // Names are compared case-insensitively and the first match wins, so two
                        // variables whose names differ only in case both resolve to the first
                        // one's ID.
                        if (String.Compare(variable.Name, (string)comboBox1.SelectedItem, true) == 0)
                        {
                            return variable.ID;
                        }
                    }
                }
                return "";

            }

            set
            {
                // Only recorded; it takes effect when the Load handler selects the matching entry,
                // and it does not change what the getter returns.
                _currentConnectionVariable = value;
            }
        }



        /// <summary>
        /// Constructor
        /// </summary>
        public MessageWindowButtonTypeUserControl()
        {
            InitializeComponent();
        }

        private void MessageWindowButtonTypeUserControl_Load(object sender, EventArgs e)
        {
            //Add variables
            int index = 0;
            comboBox1.Items.Clear();
            foreach (IPluginVariable variable in _pluginVariables)
            {
                comboBox1.Items.Add(variable.Name);
                // The ID comparison is case-sensitive, and if several variables share the ID the
                // last one wins because each match overwrites SelectedIndex.
                if (variable.ID.Equals(_currentConnectionVariable))
                {
                    comboBox1.SelectedIndex = index;
                }
                index++;
            }
            if (comboBox1.SelectedIndex == -1)
            {
                // With no match, the first variable is preselected so the combo box is not blank
                // when it has items, but the variable option itself is not turned on.
                if (comboBox1.Items.Count > 0)
                {
                    comboBox1.SelectedIndex = 0;
                }
            }
            else
            {
                // A matched ID switches the button to variable mode, which through the
                // CheckedChanged handler also enables the combo box.
                _connectedRadioButton.Checked = true;
            }
        }

        /// <summary>
        /// Fires on both checking and unchecking, since choosing another radio button clears this
        /// one, so the combo box follows the variable option either way.
        /// </summary>
        private void _connectedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            comboBox1.Enabled = _connectedRadioButton.Checked;
        }

        private void _customConectionNameCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _customConnectionNameTextBox.Enabled = _customConectionNameCheckBox.Checked;
        }



    }
}
