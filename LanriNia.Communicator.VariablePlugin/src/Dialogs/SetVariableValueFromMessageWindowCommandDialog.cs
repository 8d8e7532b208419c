/*
 * Dialog for choosing the variable that receives a value from the message window, plus a
 * persistent flag. Both properties read and write the controls directly, and OK stays disabled
 * while the name is blank.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.VariablePlugin.Properties;


namespace LanriNia.Communicator.VariablePlugin.Dialogs
{
	public partial class SetVariableValueFromMessageWindowCommandDialog : CommandDialog
	{
	    #region Constructor
		public SetVariableValueFromMessageWindowCommandDialog()
		{
			InitializeComponent(); 
		}
		#endregion

		#region properties
		public string VariableName
		{
			// Whitespace around the typed name is trimmed on read, so " total " comes back as
			// "total"; the setter writes the text as given.
			get { return _variableNameTextBox.Text.Trim(); }
			set { _variableNameTextBox.Text = value; }
		}

		public bool Persistent
		{
			get { return _persistentCheckBox.Checked; }
			set { _persistentCheckBox.Checked = value; }
		} 
		#endregion

		#region event handling
	    private void _variableNameTextBox_TextChanged(object sender, EventArgs e)
		{
			// Blank or whitespace-only text disables OK, and any non-blank character enables it
			// again.
			if (_variableNameTextBox.Text.Trim().Length == 0)
				_okButton.Enabled = false;
			else
				_okButton.Enabled = true;
		} 
		#endregion
	}
}
