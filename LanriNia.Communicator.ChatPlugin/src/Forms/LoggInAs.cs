/*
 * Dialog for choosing between logging in with the stored settings or with a given user ID,
 * password and network. The choice is read back through read-only properties. Both radio buttons'
 * change handlers call EnableAndDisable, so the three input fields can be edited only while the
 * specific-login option is checked.
 */
using System;
using System.Windows.Forms;

namespace LanriNia.Communicator.ChatPlugin.Forms
{
	public partial class LoggInAs : LanriNia.Communicator.PluginUtilities.CommandDialog
	{
		public bool UseSettings
		{
			get
			{
                return _fromSettingRadioButton.Checked;
			}
		}
		public string UserID
		{
			get
			{
				return this._userIdTextBox.Text;
			}
		}
		public string Password
		{
			get
			{
				return this._passwordTextBox.Text;
			}
		}
		public NetworkType Network
		{
			get
			{
				return ToStringConvrter.StringToPublicNetwork(this._networkComboBox.Text);
			}
		}

		public LoggInAs(bool useSettings, string userName, string password, NetworkType type, IChatDocument document)
		{
			this.InitializeComponent();
			this._networkComboBox.Items.Clear();
			foreach (NetworkType t in document.SupportedNetworks)
			{
				this._networkComboBox.Items.Add(ToStringConvrter.PublicNetworkToString(t));
			}
			// The document must supply at least one network. This preselects the first one, which
			// stays selected when the settings option is used.
			this._networkComboBox.SelectedIndex = 0;
			if (useSettings)
			{
				// Setting Checked raises that button's CheckedChanged handler, which sets the
				// fields' enabled state for the starting choice.
				this._fromSettingRadioButton.Checked = true;
				return;
			}
			this._certainRadioButton.Checked = true;
			this._userIdTextBox.Text = userName;
			this._passwordTextBox.Text = password;
			// FindStringExact returns -1 when the network's name is not in the list, which leaves
			// no network selected.
			this._networkComboBox.SelectedIndex = this._networkComboBox.FindStringExact(ToStringConvrter.PublicNetworkToString(type));
		}

		private void _fromSettingRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.EnableAndDisable();
		}

		private void _certainRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.EnableAndDisable();
		}
		private void EnableAndDisable()
		{
            if (this._certainRadioButton.Checked)
			{
				this._userIdTextBox.Enabled = true;
				this._passwordTextBox.Enabled = true;
				this._networkComboBox.Enabled = true;
				return;
			}
			this._userIdTextBox.Enabled = false;
			this._passwordTextBox.Enabled = false;
			this._networkComboBox.Enabled = false;
		}
	}
}
