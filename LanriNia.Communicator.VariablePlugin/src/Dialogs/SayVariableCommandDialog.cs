/*
 * Dialog for editing a say-variable command. It exposes the variable name and the wait flag as
 * properties that read and write the controls directly, and it keeps OK disabled while the name is
 * blank.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.VariablePlugin.Properties;

namespace LanriNia.Communicator.VariablePlugin.Dialogs
{
	public partial class SayVariableCommandDialog : CommandDialog
	{
		#region Constructor
		public SayVariableCommandDialog()
		{
			InitializeComponent();
		} 
		#endregion

		#region properties
		public string VariableName
		{
			// Returns the text with surrounding whitespace removed, so "  greeting " is read back
			// as "greeting"; the setter stores the value unchanged.
			get { return _variableNameTextBox.Text.Trim(); }
			set { _variableNameTextBox.Text = value; }
		} 

		public bool Wait
		{
			get { return _waitCheck.Checked; }
			set { _waitCheck.Checked = value; }
		}
		#endregion
		
		#region event handling
		private void _variableNameTextBox_TextChanged(object sender, EventArgs e)
		{
			// Whitespace-only text counts as empty, so OK is enabled only after a non-blank
			// character is typed.
			if (_variableNameTextBox.Text.Trim().Length == 0)
				_okButton.Enabled = false;
			else
				_okButton.Enabled = true;
		} 
		#endregion
	}
}
