/*
 * Lets the user turn a new-message sound on or off and choose or preview the sound file.
 * InitializeComponent binds the check box and the read-only path box to the PlaySoundOnNewMessage
 * and SoundFileOnNewMessage settings. EnableDisable keeps the path box and both buttons enabled
 * only while the check box is ticked.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.GSMPlugin.Properties;

namespace LanriNia.Communicator.GSMPlugin.UserControls
{
	public partial class MessageSignalUserControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button _playNewMessageSound;
		private System.Windows.Forms.Button _browseForNewMessageSound;
		private System.Windows.Forms.CheckBox _soundOnNewMessages;
		private System.Windows.Forms.TextBox _soundFileTextBox;

		public MessageSignalUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Sets the starting enabled state from the bound value, since CheckedChanged does not
			// fire if the value never changes.
			EnableDisable();
		}

		private void SoundOnNewMessagesCheckedChanged(object sender, EventArgs e)
		{
			EnableDisable();
		}

		public bool GetIsChecked()
		{
			return this._soundOnNewMessages.Checked;
		}

		public string GetSelectedFileName()
		{
			return this._soundFileTextBox.Text;
		}

		private void EnableDisable()
		{
			_soundFileTextBox.Enabled			=_soundOnNewMessages.Checked;
			_browseForNewMessageSound.Enabled	=_soundOnNewMessages.Checked;
			_playNewMessageSound.Enabled		=_soundOnNewMessages.Checked;
		}

		private void PlayNewMessageSoundClick(object sender, EventArgs e)
		{
			// An empty path means no file has been chosen, so nothing is played.
			if (_soundFileTextBox.Text != String.Empty)
			{
				AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(_soundFileTextBox.Text, false, false);
			}
		}

		private void BrowseForNewMessageSoundClick(object sender, EventArgs e)
		{
			string filePath = _soundFileTextBox.Text;

			// filePath comes back changed only if the user confirms a file. Writing it into the
			// box then reaches the setting through the binding.
			SoundFileHelper.BrowseForSoundFile(ref filePath, 
												Resources.BrowseForNewMessageSoundTitle, 
												System.Environment.GetFolderPath(Environment.SpecialFolder.MyMusic));

			_soundFileTextBox.Text = filePath;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
