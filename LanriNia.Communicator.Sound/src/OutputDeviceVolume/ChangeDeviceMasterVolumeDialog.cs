/*
 * Edits one whole-number volume value in a text box and is shared by the change and set device
 * volume commands. VolumeChange parses the text. The OK handler keeps the dialog open when the
 * value is outside 0 to 100.
 */
using System;
using System.Windows.Forms;
using Core = VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Sound.Properties;

namespace LanriNia.Communicator.Sound.OutputDeviceVolume
{
	public partial class ChangeDeviceMasterVolumeDialog : CommandDialog
	{
		public ChangeDeviceMasterVolumeDialog()
		{
			InitializeComponent();
		}

        public int VolumeChange
        {
            get
            {
                int volumeChange = 20;
                // When int.TryParse fails it writes 0 to volumeChange, so non-numeric or empty
                // text reads as 0 rather than 20.
                int.TryParse(volumeChangeTextBox.Text, out volumeChange);

                return volumeChange;
            }

            set
            {
                volumeChangeTextBox.Text = value.ToString();
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (VolumeChange > 100 || VolumeChange < 0)
            {
                MessageBox.Show(SoundResources.VolumeValueOutOfRangeError);
                // Resetting DialogResult to None cancels the close that the OK button's
                // DialogResult would otherwise trigger, so the user can correct the value.
                DialogResult = DialogResult.None;
            }
        }
	}
}
