/*
 * Lets the user choose between the default IME popup and a custom file, loading and saving the
 * choice through Settings.Default; EnableDisable is rerun after each change and the OK handler
 * persists the result.
 */
using System;
using System.Windows.Forms;

using LanriNia.Communicator.ImePlugin.Properties;

namespace LanriNia.Communicator.ImePlugin.Dialogs
{
	public partial class ImeSettingsDialog : LanriNia.Communicator.Utilities.Forms.OKCancleDialog
	{
		readonly ImePlugin _imePlugin;

		public ImeSettingsDialog(ImePlugin imePlugin)
		{
			_imePlugin = imePlugin;
			InitializeComponent();
			

			if (Settings.Default.UseCustomPopup)
			{
				radioButtonUseDefault.Checked = false;
				radioButtonUseCustom.Checked = true;
				textBoxUseCustom.Text = Settings.Default.ImePopupPath;
			}
			else
			{
				radioButtonUseDefault.Checked = true;
				radioButtonUseCustom.Checked = false;
			}

			// Needed after the text is set: checking the custom radio runs EnableDisable while the
			// path is still empty, and the designer already checks the default radio, so that
			// branch fires no event.
			EnableDisable();
		}

		private void radioButton1_CheckedChanged(object sender, EventArgs e)
		{
			EnableDisable();
		}

		private void radioButtonUseCustom_CheckedChanged(object sender, EventArgs e)
		{
			EnableDisable();
		}

		void EnableDisable()
		{
			if (radioButtonUseDefault.Checked)
			{
				textBoxUseCustom.Enabled = false;
				buttonSelectCustom.Enabled = false;
				_okButton.Enabled = true;
			}
			else
			{
				textBoxUseCustom.Enabled = true;
				buttonSelectCustom.Enabled = true;

				// OK stays disabled for a blank or whitespace-only path, e.g. "  " trims to empty.
				if (textBoxUseCustom.Text.Trim() == string.Empty)
					_okButton.Enabled = false;
				else
					_okButton.Enabled = true;
			}
		}

		private void buttonSelectCustom_Click(object sender, EventArgs e)
		{
			// Starts browsing in the active user's application folder.
			openFileDialog1.InitialDirectory = _imePlugin.DisplayDocument.Application.ActiveUser.GetFolder(VSCommunicatorLib.UserFolder.eAppFolder);
			
			if( openFileDialog1.ShowDialog() == DialogResult.OK )
				textBoxUseCustom.Text = openFileDialog1.FileName;

			EnableDisable();
		}

		private void _okButton_Click(object sender, EventArgs e)
		{
			if (radioButtonUseDefault.Checked)
			{
				// Choosing the default clears any stored path.
				Settings.Default.ImePopupPath = "";
				Settings.Default.UseCustomPopup = false;
			}
			else
			{
				Settings.Default.ImePopupPath = textBoxUseCustom.Text;
				Settings.Default.UseCustomPopup = true;
			}
			Settings.Default.Save();
		}
	}
}
