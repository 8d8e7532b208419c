using LanriNia.Communicator.GSMPlugin.Properties;

namespace LanriNia.Communicator.GSMPlugin.UserControls
{
    partial class MessageSignalUserControl
    {
        #region Methods

        ///<summary>
        ///Required method for Designer support - do not modify the 
        ///contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageSignalUserControl));
            this.panel2 = new System.Windows.Forms.Panel();
            this._playNewMessageSound = new System.Windows.Forms.Button();
            this._browseForNewMessageSound = new System.Windows.Forms.Button();
            this._soundOnNewMessages = new System.Windows.Forms.CheckBox();
            this._soundFileTextBox = new System.Windows.Forms.TextBox();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this._playNewMessageSound);
            this.panel2.Controls.Add(this._browseForNewMessageSound);
            this.panel2.Controls.Add(this._soundOnNewMessages);
            this.panel2.Controls.Add(this._soundFileTextBox);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // _playNewMessageSound
            // 
            resources.ApplyResources(this._playNewMessageSound, "_playNewMessageSound");
            this._playNewMessageSound.Image = global::LanriNia.Communicator.GSMPlugin.Properties.Resources.right;
            this._playNewMessageSound.Name = "_playNewMessageSound";
            this._playNewMessageSound.UseVisualStyleBackColor = true;
            this._playNewMessageSound.Click += new System.EventHandler(this.PlayNewMessageSoundClick);
            // 
            // _browseForNewMessageSound
            // 
            resources.ApplyResources(this._browseForNewMessageSound, "_browseForNewMessageSound");
            this._browseForNewMessageSound.Name = "_browseForNewMessageSound";
            this._browseForNewMessageSound.UseVisualStyleBackColor = true;
            this._browseForNewMessageSound.Click += new System.EventHandler(this.BrowseForNewMessageSoundClick);
            // 
            // _soundOnNewMessages
            // 
            this._soundOnNewMessages.Checked = Settings.Default.PlaySoundOnNewMessage;
            this._soundOnNewMessages.DataBindings.Add(new System.Windows.Forms.Binding("Checked", Settings.Default, "PlaySoundOnNewMessage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._soundOnNewMessages, "_soundOnNewMessages");
            this._soundOnNewMessages.Name = "_soundOnNewMessages";
            this._soundOnNewMessages.UseVisualStyleBackColor = true;
            this._soundOnNewMessages.CheckedChanged += new System.EventHandler(this.SoundOnNewMessagesCheckedChanged);
            // 
            // _soundFileTextBox
            // 
            this._soundFileTextBox.BackColor = System.Drawing.SystemColors.Control;
            this._soundFileTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", Settings.Default, "SoundFileOnNewMessage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this._soundFileTextBox, "_soundFileTextBox");
            this._soundFileTextBox.Name = "_soundFileTextBox";
            this._soundFileTextBox.ReadOnly = true;
            this._soundFileTextBox.Text = Settings.Default.SoundFileOnNewMessage;
            // 
            // MessageSignalUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Name = "MessageSignalUserControl";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
