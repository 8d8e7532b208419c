/*
 * Defines a plugin command that changes the player volume in one of four ways, together with the
 * dialog that configures it. The command's settings live in a list of string-valued properties:
 * ShowDialog loads them into the dialog and writes them back on OK, Execute reads them and calls
 * the matching volume method on Document, and GetDetails turns them into a readable summary. Each
 * reader falls back to the same defaults when a key is missing: increase mode, a step of 20 up or
 * down, and a fixed level of 0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    #region MusicPlayerControlCommand

    public class MusicPlayerVolumeCommand : PluginCommandClass<MusicPlayerDocument>
    {

        private const string _propertyName = "ButtonCommand";

        public static string CommandID
        {
            get { return "{56997673-1494-4689-B5D8-86098EEBD12C}"; }
        }

        public MusicPlayerVolumeCommand() : base(CommandID, MusicPlayerResources.MusicPlayerVolumeCommandName, MusicPlayerResources.MusicPlayerVolumeCommandInfo, MusicPlayerResources.MusicPlayerCommandGroupName, MusicPlayerResources.MusicPlayerSubGroup)
        {
            // Set so that the command's ShowDialog override is used to edit its settings.
            HasDialog = true;
        }

        #region enum

        /// <summary>
        /// The numbers are saved as strings in the VolumeChangeType property and cast back when
        /// read, so changing them would make saved commands mean something else.
        /// </summary>
        public enum VolumeChangeType
        {
            IncreaseVolume = 0,
            DecreaseVolume = 1,
            FixedVolume = 2,
            MuteVolume = 3
        }

        #endregion

        public override void Execute(List<IProperty> properties)
        {
            // Example: properties VolumeChangeType "1" and DecreaseVolumeChange "15" lead to
            // Document.VolumeDown(15). An int that matches none of the four members makes Execute
            // do nothing.
            VolumeChangeType volumeChangeType = (VolumeChangeType)GetPropertyValue(properties, "VolumeChangeType", (int)VolumeChangeType.IncreaseVolume);

            if (volumeChangeType == VolumeChangeType.IncreaseVolume)
            {
                int value = GetPropertyValue(properties, "IncreaseVolumeChange", 20);
                Document.VolumeUp(value);
            }
            else if (volumeChangeType == VolumeChangeType.DecreaseVolume)
            {
                int value = GetPropertyValue(properties, "DecreaseVolumeChange", 20);
                Document.VolumeDown(value);
            }
            else if (volumeChangeType == VolumeChangeType.FixedVolume)
            {
                int value = GetPropertyValue(properties, "FixedVolume", 0);
                Document.SetFixedVolume(value);
            }
            else if (volumeChangeType == VolumeChangeType.MuteVolume)
            {
                Document.MuteVolume();
            }
        }

        /// <summary>
        /// Returns false on cancel and leaves the properties untouched; on OK it replaces the whole
        /// list and returns true.
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties)
        {
			MusicPlayerVolumeCommandDialog dlg = new MusicPlayerVolumeCommandDialog();
            dlg.DialogText = Name;

			// If reading a property fails, the exception is shown and the dialog still opens,
			// keeping whatever values were set before the failure.
			try
			{
				dlg.VolumeChangeType = (VolumeChangeType)GetPropertyValue(properties, "VolumeChangeType", (int)VolumeChangeType.IncreaseVolume);
                dlg.IncreaseVolumeChange = GetPropertyValue(properties, "IncreaseVolumeChange", 20);
				dlg.DecreaseVolumeChange = GetPropertyValue(properties, "DecreaseVolumeChange", 20);
                dlg.FixedVolume = GetPropertyValue(properties, "FixedVolume", 0);
			}
			catch (Exception exception)
			{
				ExceptionHandler.ShowException(exception);
			}
			if(dlg.ShowDialog() != DialogResult.OK)
			{
				return false;
			}

			// All four keys are written back, including those the chosen mode does not use, so
			// switching modes later keeps the earlier numbers.
			properties.Clear();
			properties.Add(new PropertyClass("VolumeChangeType", ((int)dlg.VolumeChangeType).ToString()));
			properties.Add(new PropertyClass("IncreaseVolumeChange", dlg.IncreaseVolumeChange.ToString()));
			properties.Add(new PropertyClass("DecreaseVolumeChange", dlg.DecreaseVolumeChange.ToString()));
			properties.Add(new PropertyClass("FixedVolume", dlg.FixedVolume.ToString()));

			return true;
		}

        /// <summary>
        /// Builds the summary by replacing "%1" in a resource text with the stored number. Example:
        /// increase mode with IncreaseVolumeChange "10" gives the IncreaseVolumeWith text with 10
        /// in place of "%1".
        /// </summary>
        public override string GetDetails(List<IProperty> properties)
        {
            String returnString = "";
            VolumeChangeType volumeChangeType = (VolumeChangeType)GetPropertyValue(properties, "VolumeChangeType", (int)VolumeChangeType.IncreaseVolume);

            if (volumeChangeType == VolumeChangeType.IncreaseVolume)
            {
                returnString = MusicPlayerResources.IncreaseVolumeWith;
                returnString = returnString.Replace("%1", GetPropertyValue(properties, "IncreaseVolumeChange", 20).ToString());
            }
            else if (volumeChangeType == VolumeChangeType.DecreaseVolume)
            {
                returnString = MusicPlayerResources.DecreaseVolumeWith;
                returnString = returnString.Replace("%1", GetPropertyValue(properties, "DecreaseVolumeChange", 20).ToString());
            }
            else if (volumeChangeType == VolumeChangeType.FixedVolume)
            {
                returnString = MusicPlayerResources.SetFixedVolumeTo;
                returnString = returnString.Replace("%1", GetPropertyValue(properties, "FixedVolume", 0).ToString());
            }
            else 
            {
                returnString = MusicPlayerResources.SoundMute;
            }

            return returnString;
        }
    }
    #endregion

    #region MusicPlayerControlCommandDialog

    /// <summary>
    /// The dialog shows one radio button per volume mode and one text box for each of the three
    /// modes that take a number. Only the box of the checked mode is meant to be enabled.
    /// </summary>
    public class MusicPlayerVolumeCommandDialog : PluginUtilities.CommandDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _fixedTextBox;
        private System.Windows.Forms.TextBox _increaseTextBox;
        private System.Windows.Forms.RadioButton _fixedRadioButton;
        private System.Windows.Forms.RadioButton _decreaseRadioButton;
        private System.Windows.Forms.RadioButton _increaseRadioButton;
        private System.Windows.Forms.TextBox _decreaseTextBox;
        private System.Windows.Forms.RadioButton _muteRadioButton;
        private string _currentSelection = "";

        public MusicPlayerVolumeCommandDialog()
        {
            InitializeComponent();
            EnableAndDisable();
        }

        /// <summary>
        /// Enables the text box of the checked radio button and disables the other two; with mute
        /// checked, or nothing checked, all three stay disabled.
        /// </summary>
        private void EnableAndDisable()
        {
            _increaseTextBox.Enabled = false;
            _decreaseTextBox.Enabled = false;
            _fixedTextBox.Enabled = false;

            _increaseTextBox.Enabled = _increaseRadioButton.Checked;
            _decreaseTextBox.Enabled = _decreaseRadioButton.Checked;
            _fixedTextBox.Enabled = _fixedRadioButton.Checked;
        }

        public string CurrentSelection
        {
            get { return _currentSelection; }
            set { _currentSelection = value; }
        }

        /// <summary>
        /// Handles Click for all four radio buttons. Mute disables every text box; the other three
        /// re-run EnableAndDisable from their Checked states.
        /// </summary>
        private void _muteRadioButton_Click(object sender, EventArgs e)
        {
            if (sender.Equals(_muteRadioButton))
            {
                _increaseTextBox.Enabled = false;
                _decreaseTextBox.Enabled = false;
                _fixedTextBox.Enabled = false;
            }
            else
            {
                EnableAndDisable();
            }
        }

        public MusicPlayerVolumeCommand.VolumeChangeType VolumeChangeType
        {
            // Checks the radio buttons in order and returns MuteVolume when none of the first
            // three is checked, so an empty selection reads as mute.
            get
            {
                if (_increaseRadioButton.Checked)
                    return MusicPlayerVolumeCommand.VolumeChangeType.IncreaseVolume;
                else if (_decreaseRadioButton.Checked)
                    return MusicPlayerVolumeCommand.VolumeChangeType.DecreaseVolume;
                else if (_fixedRadioButton.Checked)
                    return MusicPlayerVolumeCommand.VolumeChangeType.FixedVolume;

                return MusicPlayerVolumeCommand.VolumeChangeType.MuteVolume;
                
            }
            // Only enables the box of the chosen mode and does not disable the others; mute leaves
            // the text boxes as they are.
            set
            {
                
                if (value == MusicPlayerVolumeCommand.VolumeChangeType.IncreaseVolume)
                {
                    _increaseRadioButton.Checked = true;
                    _increaseTextBox.Enabled = true;
                }
                else if (value == MusicPlayerVolumeCommand.VolumeChangeType.DecreaseVolume)
                {
                    _decreaseRadioButton.Checked = true;
                    _decreaseTextBox.Enabled = true;
                }
                else if (value == MusicPlayerVolumeCommand.VolumeChangeType.FixedVolume)
                {
                    _fixedRadioButton.Checked = true;
                    _fixedTextBox.Enabled = true;
                }
                else
                {
                    _muteRadioButton.Checked = true;
                }
            }
        }

        public int IncreaseVolumeChange
        {
            get
            {
                // Int32.TryParse writes 0 to value when parsing fails, so empty or non-numeric
                // text yields 0, not 20. The same holds for the two getters below.
                int value = 20;
                Int32.TryParse(_increaseTextBox.Text,out value);
                return value;
            }
            set { _increaseTextBox.Text = value.ToString(); 
            }
        }

        public int DecreaseVolumeChange
        {
            get
            {
                int value = 20;
                Int32.TryParse(_decreaseTextBox.Text, out value);
                return value;
            }
            set { _decreaseTextBox.Text = value.ToString();
            }
        }

        public int FixedVolume
        {
            get
            {
                int value = 20;
                Int32.TryParse(_fixedTextBox.Text, out value);
                return value;
            }
            set
            {
                _fixedTextBox.Text = value.ToString();
            }
        }

        /// <summary>
        /// Only the value of the selected mode is checked against the range 0 to 100; for example
        /// "150" in the increase box, with increase checked, fails. Mute is never checked.
        /// </summary>
        private void _okButton_Click(object sender, EventArgs e)
        {
            bool error = false;
            if (_increaseRadioButton.Checked)
            {
                if (IncreaseVolumeChange < 0 || IncreaseVolumeChange > 100)
                {
                    error = true;
                }
            }
            else if (_decreaseRadioButton.Checked)
            {
                if (DecreaseVolumeChange < 0 || DecreaseVolumeChange > 100)
                {
                   error = true;               
                }
            }
            else if (_fixedRadioButton.Checked)
            {
                if (FixedVolume < 0 || FixedVolume > 100)
                {
                    error = true;
                }

            }

            if (error)
            {
               MessageBox.Show(MusicPlayerResources.ErrorMessage, MusicPlayerResources.ErrorMessageBoxTitle);
               // Resetting DialogResult to None keeps the modal dialog open, so the user can
               // correct the value instead of closing with OK.
               DialogResult = DialogResult.None;
            }

            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// The OK and cancel buttons come from the CommandDialog base class and only get resources
        /// and a click handler here. The SetChildIndex calls set the order of the controls within
        /// Controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MusicPlayerVolumeCommandDialog));
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._fixedTextBox = new System.Windows.Forms.TextBox();
            this._increaseTextBox = new System.Windows.Forms.TextBox();
            this._fixedRadioButton = new System.Windows.Forms.RadioButton();
            this._decreaseRadioButton = new System.Windows.Forms.RadioButton();
            this._increaseRadioButton = new System.Windows.Forms.RadioButton();
            this._decreaseTextBox = new System.Windows.Forms.TextBox();
            this._muteRadioButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _fixedTextBox
            // 
            resources.ApplyResources(this._fixedTextBox, "_fixedTextBox");
            this._fixedTextBox.Name = "_fixedTextBox";
            // 
            // _increaseTextBox
            // 
            resources.ApplyResources(this._increaseTextBox, "_increaseTextBox");
            this._increaseTextBox.Name = "_increaseTextBox";
            // 
            // _fixedRadioButton
            // 
            resources.ApplyResources(this._fixedRadioButton, "_fixedRadioButton");
            this._fixedRadioButton.Name = "_fixedRadioButton";
            this._fixedRadioButton.UseVisualStyleBackColor = true;
            this._fixedRadioButton.Click += new System.EventHandler(this._muteRadioButton_Click);
            // 
            // _decreaseRadioButton
            // 
            resources.ApplyResources(this._decreaseRadioButton, "_decreaseRadioButton");
            this._decreaseRadioButton.Name = "_decreaseRadioButton";
            this._decreaseRadioButton.UseVisualStyleBackColor = true;
            this._decreaseRadioButton.Click += new System.EventHandler(this._muteRadioButton_Click);
            // 
            // _increaseRadioButton
            // 
            resources.ApplyResources(this._increaseRadioButton, "_increaseRadioButton");
            this._increaseRadioButton.Name = "_increaseRadioButton";
            this._increaseRadioButton.UseVisualStyleBackColor = true;
            this._increaseRadioButton.Click += new System.EventHandler(this._muteRadioButton_Click);
            // 
            // _decreaseTextBox
            // 
            resources.ApplyResources(this._decreaseTextBox, "_decreaseTextBox");
            this._decreaseTextBox.Name = "_decreaseTextBox";
            // 
            // _muteRadioButton
            // 
            resources.ApplyResources(this._muteRadioButton, "_muteRadioButton");
            this._muteRadioButton.Name = "_muteRadioButton";
            this._muteRadioButton.UseVisualStyleBackColor = true;
            this._muteRadioButton.Click += new System.EventHandler(this._muteRadioButton_Click);
            // 
            // MusicPlayerVolumeCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._muteRadioButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._fixedTextBox);
            this.Controls.Add(this._decreaseTextBox);
            this.Controls.Add(this._increaseTextBox);
            this.Controls.Add(this._fixedRadioButton);
            this.Controls.Add(this._decreaseRadioButton);
            this.Controls.Add(this._increaseRadioButton);
            this.Name = "MusicPlayerVolumeCommandDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._increaseRadioButton, 0);
            this.Controls.SetChildIndex(this._decreaseRadioButton, 0);
            this.Controls.SetChildIndex(this._fixedRadioButton, 0);
            this.Controls.SetChildIndex(this._increaseTextBox, 0);
            this.Controls.SetChildIndex(this._decreaseTextBox, 0);
            this.Controls.SetChildIndex(this._fixedTextBox, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this._muteRadioButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

    #endregion
}
