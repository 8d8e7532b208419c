/*
 * Dialog for the send-variable-text command. Unlike its sibling dialogs, it buffers the name and
 * space flag in fields. The caller sets the properties before showing the dialog, Load copies the
 * fields into the controls, and an OK click copies the controls back. This means the properties
 * reflect the user's edits only after OK is pressed.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.VariablePlugin.Properties;


namespace LanriNia.Communicator.VariablePlugin.Dialogs
{
    #region class WriteVariableCommandDialog
    public partial class WriteVariableCommandDialog : CommandDialog
    {
        #region fields
        /// <summary>
        /// Buffered values that the properties read and write; they are synchronized with the
        /// controls only on Load and on an OK click.
        /// </summary>
        private string _variableName;
        private bool _addSpace;
        #endregion
        
        #region Constructor
        public WriteVariableCommandDialog()
        {
            InitializeComponent();
            _variableName = string.Empty;
            _addSpace = false;
        } 
        #endregion

        #region properties
        public bool AddSpace
        {
            get { return _addSpace; }
            set { _addSpace = value; }
        }

        public string VariableName
        {
            // Trimmed on read only, so a value set as " name " is stored with spaces but returned
            // as "name".
            get { return _variableName.Trim(); }
            set { _variableName = value; }
        } 
        #endregion

        #region Methods
        /// <summary>
        /// Sets OK from the current text, then fills the controls from the buffered fields.
        /// Assigning Text raises TextChanged, which re-evaluates OK from the trimmed new text.
        /// </summary>
        private void EnabelDisable()
        {
            if (_variableNameTextBox.Text.Length == 0)
                _okButton.Enabled = false;
            else
                _okButton.Enabled = true;
            _variableNameTextBox.Text = _variableName;
            _spaceAfterTextCheckBox.Checked = _addSpace;
        } 
        #endregion

        #region event handling
        private void WriteVariableCommandDialog_Load(object sender, EventArgs e)
        {
            this.EnabelDisable();
        }

        private void _variableNameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_variableNameTextBox.Text.Trim().Length == 0)
                _okButton.Enabled = false;
            else
                _okButton.Enabled = true;
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            // Copied only when OK is clicked; if the dialog is cancelled, the fields keep the
            // values set before it was shown.
            _variableName = _variableNameTextBox.Text;
            _addSpace = _spaceAfterTextCheckBox.Checked;
        } 
        #endregion
    }
    #endregion
}
