using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Sound.Properties;

namespace LanriNia.Communicator.Sound
{
    /// <summary>
    /// A dialog that will let the user choise the 
    /// type of volume change he wants, a directional change up and down
    /// or a fixed volume, expressed as a value ranging from 0 to 100
    /// </summary>
    public partial class SetMasterVolumeDialog : CommandDialog
    {
        public SetMasterVolumeDialog()
            : base()
        {
            InitializeComponent();
        }

        #region radiobutton handling
        private void _increaseRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        private void _decreaseRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        private void _fixedRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        /// <summary>
        /// Only the text box for the selected change type can be edited. With toggle mute selected,
        /// all three are disabled.
        /// </summary>
        private void EnableAndDisable()
        {
            _increaseTextBox.Enabled = _increaseRadioButton.Checked;
            _decreaseTextBox.Enabled = _decreaseRadioButton.Checked;
            _fixedTextBox.Enabled = _fixedRadioButton.Checked;
        }
        #endregion radiobutton handling

        /// <summary>
        /// Gets or sets the volume change type
        /// </summary>
        public SetMasterVolumeCommand.VolumeChangeType VolumeChangeType
        {
            // If no radio button is checked, the result is FixedVolume.
            get
            {
                if (_increaseRadioButton.Checked)
                {
                    return SetMasterVolumeCommand.VolumeChangeType.IncreaseVolume;
                }
                else if (_decreaseRadioButton.Checked)
                {
                    return SetMasterVolumeCommand.VolumeChangeType.DecreaseVolume;
                }
                else if (_toggleMuteRadioButton.Checked)
                {
                    return SetMasterVolumeCommand.VolumeChangeType.ToggleMute;
                }
                else
                {
                    return SetMasterVolumeCommand.VolumeChangeType.FixedVolume;
                }
            }
            // Values outside the enum check the fixed radio button, mirroring the getter.
            set
            {
                if (value == SetMasterVolumeCommand.VolumeChangeType.IncreaseVolume)
                {
                    _increaseRadioButton.Checked = true;
                }
                else if (value == SetMasterVolumeCommand.VolumeChangeType.DecreaseVolume)
                {
                    _decreaseRadioButton.Checked = true;
                }
                else if (value == SetMasterVolumeCommand.VolumeChangeType.ToggleMute)
                {
                    _toggleMuteRadioButton.Checked = true;
                }
                else
                {
                    _fixedRadioButton.Checked = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Increase volume with value
        /// </summary>
        public int IncreaseVolumeChange
        {
            get
            {
                // Text that fails to parse reads as the default of 20.
                int value;
                if (!Int32.TryParse(this._increaseTextBox.Text, out value))
                {
                    value = 20;
                }

                return value;
            }
            set
            {
                this._increaseTextBox.Text = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the Decrease volume with value
        /// </summary>
        public int DecreaseVolumeChange
        {
            get
            {
                int value;
                if (!Int32.TryParse(this._decreaseTextBox.Text, out value))
                {
                    value = 20;
                }

                return value;
            }
            set
            {
                this._decreaseTextBox.Text = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the fixe volume with value
        /// </summary>
        public int FixedVolume
        {
            get
            {
                // Text that fails to parse reads as the default of 20.
                int value;
                if (!Int32.TryParse(this._fixedTextBox.Text, out value))
                {
                    value = 20;
                }

                return value;
            }
            set
            {
                this._fixedTextBox.Text = value.ToString();
            }
        }

        private void SetMasterVolumeDialog_Load(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        /// <summary>
        /// Checkf the OK button is clicked, if the values are valid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _okButton_Click(object sender, EventArgs e)
        {
            bool error = false;

            if (_increaseRadioButton.Checked)
            {
                if (this.IncreaseVolumeChange < 0 || this.IncreaseVolumeChange > 100)
                {
                    error = true;
                }
            }
            else if (_decreaseRadioButton.Checked)
            {
                if (this.DecreaseVolumeChange < 0 || this.DecreaseVolumeChange > 100)
                {
                    error = true;
                }
            }
            else if (_fixedRadioButton.Checked)
            {
                if (this.FixedVolume < 0 || this.FixedVolume > 100)
                {
                    error = true;
                }
            }

            if (error)
            {
                MessageBox.Show(SoundResources.ValueOutOfRangeError);
                // Setting DialogResult to None keeps the dialog open after the OK button's own
                // result, so the user can correct the value.
                this.DialogResult = DialogResult.None;
            }

        }



        private void _toggleMuteRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

    }
}
