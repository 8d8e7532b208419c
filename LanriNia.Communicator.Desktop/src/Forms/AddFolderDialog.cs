/*
 * A dialog for entering one folder path, either typed in or picked with a folder browser.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.Desktop.Forms
{
    public partial class AddFolderDialog : CommandDialog
    {
        public AddFolderDialog()
        {
            InitializeComponent();
        }

        public string FolderPath
        {
            get
            {
                // Returns the text trimmed, while the setter stores the value unchanged.
                return _folderPathTextBox.Text.Trim();
            }
            set
            {
                _folderPathTextBox.Text = value;
            }
        }

        public override bool ValidateForm()
        {
            // Rejects empty or whitespace-only text, which matches the trimmed value that
            // FolderPath would return.
            return !string.IsNullOrWhiteSpace(_folderPathTextBox.Text);
        }

        private void BrowseFolderButtonClick(object sender, EventArgs e)
        {
            using (var folderBrowserDialog = new FolderBrowserDialog())
            {
                // Opens the browser at the current text and overwrites the text only when the user
                // confirms with OK.
                folderBrowserDialog.SelectedPath = this._folderPathTextBox.Text;
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    _folderPathTextBox.Text = folderBrowserDialog.SelectedPath;
                }
            }
        }
    }
}
