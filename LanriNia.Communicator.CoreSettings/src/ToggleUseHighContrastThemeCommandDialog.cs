/*
 * Edits the two settings of the high contrast theme command: a content package name in a text box
 * and a mode picked with three radio buttons. The command's ShowDialog sets ContentProductName and
 * GazeFriendlyMode before showing the dialog, and reads them back only when OK is returned. The OK
 * button stays disabled while the name is empty, checked both on Load and on every text change.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings
{
    /// <summary>
    /// Dialog for editing the toggle use HC command.
    /// </summary>
    public partial class ToggleUseHighContrastThemeCommandDialog : PluginUtilities.CommandDialog
    {
        /// <summary>
        /// Initializes a new instance of the ToggleUseHighContrastThemeCommandDialog class.
        /// </summary>
        public ToggleUseHighContrastThemeCommandDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the content product name.
        /// </summary>
        public string ContentProductName
        {
            get
            {
                return _contentProductNameTextBox.Text;
            }
            set
            {
                _contentProductNameTextBox.Text = value;
            }
        }


        /// <summary>
        /// Gets or sets the gaze friendly mode.
        /// </summary>
        public ToggleUseHighContrastThemeCommand.GazeFriendlyMode GazeFriendlyMode
        {
            // Checks On, then Off; if neither is checked, including when no button is checked at
            // all, the result is Toggle.
            get
            {
                if (_onRadioButton.Checked)
                {
                    return ToggleUseHighContrastThemeCommand.GazeFriendlyMode.On;
                }
                else if (_offRadioButton.Checked)
                {
                    return ToggleUseHighContrastThemeCommand.GazeFriendlyMode.Off;
                }
                else
                {
                    return ToggleUseHighContrastThemeCommand.GazeFriendlyMode.Toggle;
                }
            }
            set
            {
                // A stored integer outside the three modes, such as 3, throws
                // ArgumentOutOfRangeException here instead of leaving the buttons unchanged.
                switch (value)
                {
                    case ToggleUseHighContrastThemeCommand.GazeFriendlyMode.On:
                        _onRadioButton.Checked = true;
                        break;
                    case ToggleUseHighContrastThemeCommand.GazeFriendlyMode.Off:
                        _offRadioButton.Checked = true;
                        break;
                    case ToggleUseHighContrastThemeCommand.GazeFriendlyMode.Toggle:
                        _toggleRadioButton.Checked = true;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("value");
                }
            }
        }

        private void ContentProductNameTextBoxTextChanged(object sender, EventArgs e)
        {
            // Runs on every edit, so clearing the name disables OK at once and typing a character
            // enables it again.
            _okButton.Enabled = !String.IsNullOrEmpty(_contentProductNameTextBox.Text);
        }

        /// <summary>
        /// Setting ContentProductName to an empty string raises no TextChanged, because the box is
        /// already empty, so this check on Load is what disables OK in that case.
        /// </summary>
        private void ToggleUseHighContrastThemeCommandDialogLoad(object sender, EventArgs e)
        {
            _okButton.Enabled = !String.IsNullOrEmpty(_contentProductNameTextBox.Text);
        }
    }
}
