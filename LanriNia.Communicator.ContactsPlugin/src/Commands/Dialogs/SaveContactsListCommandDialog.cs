/*
 * Dialog that collects two page keys, an error-message page and a continue-to page, for the
 * contacts list save command. Both text boxes are read-only, so their text changes only through
 * the select and clear buttons or through the ErrorMessagePage and ContinuePage properties. Every
 * change reruns the OK button check.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.ContactsPlugin.Properties;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.ContactsPlugin.Commands.Dialogs
{
    public partial class SaveContactsListCommandDialog : CommandDialog
    {
        IPlugin _plugin;
        
        public SaveContactsListCommandDialog(IPlugin plugin)
        {
            InitializeComponent();

            Plugin = plugin;

        }

        ~SaveContactsListCommandDialog()
        {
           
        }

        #region Properties
        private IPlugin Plugin
        {
            get { return _plugin; }
            set
            {
                _plugin = value;

            }
        }

        #endregion


        /// <summary>
        /// Asks the application's page picker for a page. An empty key means nothing was chosen, so
        /// the current text is kept. Nothing happens when the plugin has no display document.
        /// </summary>
        private void _selectErrorMessagePageBtn_Click(object sender, EventArgs e)
        {
            if (Plugin.DisplayDocument != null)
            {
                string startKey = Plugin.DisplayDocument.Application.Dialogs.SelectPage(false);

                if (!startKey.Equals(""))
                {
                    _errorMessagePageTextBox.Text = startKey;
                }
            }
        }

        private void _clearErrorMessagePageBtn_Click(object sender, EventArgs e)
        {
            _errorMessagePageTextBox.Text = "";
        }

        /// <summary>
        /// Setting this property raises TextChanged as well, so the OK button state is rechecked.
        /// </summary>
        internal string ErrorMessagePage
        {
            get { return _errorMessagePageTextBox.Text; }
            set { _errorMessagePageTextBox.Text = value; }
        }

        internal string ContinuePage
        {
            get { return _continueToPageTextBox.Text; }
            set { _continueToPageTextBox.Text = value; }
        }

        /// <summary>
        /// Same selection flow as the error-message page button, but writes to the continue-to box.
        /// </summary>
        private void _selectContinueToPageBtn_Click(object sender, EventArgs e)
        {
            if (Plugin.DisplayDocument != null)
            {
                string startKey = Plugin.DisplayDocument.Application.Dialogs.SelectPage(false);

                if (!startKey.Equals(""))
                {
                    _continueToPageTextBox.Text = startKey;
                }
            }
        }

        private void _clearContinueToPageBtn_Click(object sender, EventArgs e)
        {
            _continueToPageTextBox.Text = "";
        }

        private void _errorMessagePageTextBox_TextChanged(object sender, EventArgs e)
        {
            EnableOKButtonCheck();
        }

        private void _continueToPageTextBox_TextChanged(object sender, EventArgs e)
        {
            EnableOKButtonCheck();
        }

        /// <summary>
        /// OK is enabled only when both page keys are non-empty. For example, clearing either key
        /// disables OK again, and filling the second key enables OK and moves focus to it.
        /// </summary>
        private void EnableOKButtonCheck()
        {
            if (_errorMessagePageTextBox.Text == "" || _continueToPageTextBox.Text == "")
            {
                _okButton.Enabled = false;
            }
            else
            {
                _okButton.Enabled = true;
                _okButton.Focus();
            }
        }
    }
}
