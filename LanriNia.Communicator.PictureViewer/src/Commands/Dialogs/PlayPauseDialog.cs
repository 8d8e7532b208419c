/*
 * Dialog that offers play, pause or toggle for a slideshow command through three radio buttons.
 * The constructor checks the radio that matches the previous setting, and the caller reads
 * DesiredPlayPause once the dialog closes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.PictureViewer.Commands.Dialogs
{
    public class PlayPauseDialog : CommandDialog
    {
        private IContainer components = null;
        private RadioButton _playRadioButton;
        private RadioButton _pauseRadioButton;
        private RadioButton _toggleRadioButton;

        /// <summary>
        /// Checks play first, then pause, and returns toggle for anything else, including when no
        /// radio is checked.
        /// </summary>
        public PlayPauseType DesiredPlayPause
        {
            get
            {
                if (_playRadioButton.Checked)
                {
                    return PlayPauseType.play;
                }
                else if (_pauseRadioButton.Checked)
                {
                    return PlayPauseType.pause;
                }
                else
                {
                    return PlayPauseType.toggle;
                }
            }
        }

        public PlayPauseDialog(string name, PlayPauseType previous)
        {
            InitializeComponent();

            this.DialogText = name;

            // A previous value outside the three cases leaves every radio unchecked, so
            // DesiredPlayPause would then report toggle.
            switch (previous)
            {
                case PlayPauseType.play:
                    _playRadioButton.Checked = true;
                    break;
                case PlayPauseType.pause:
                    _pauseRadioButton.Checked = true;
                    break;
                case PlayPauseType.toggle:
                    _toggleRadioButton.Checked = true;
                    break;
            }
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the form's resources supply texts and positions, and the SetChildIndex
        /// calls set the stacking order of the radios and the inherited OK and Cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PlayPauseDialog));
            this._playRadioButton = new System.Windows.Forms.RadioButton();
            this._pauseRadioButton = new System.Windows.Forms.RadioButton();
            this._toggleRadioButton = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            // 
            // _playRadioButton
            // 
            resources.ApplyResources(this._playRadioButton, "_playRadioButton");
            this._playRadioButton.Name = "_playRadioButton";
            this._playRadioButton.TabStop = true;
            this._playRadioButton.UseVisualStyleBackColor = true;
            // 
            // _pauseRadioButton
            // 
            resources.ApplyResources(this._pauseRadioButton, "_pauseRadioButton");
            this._pauseRadioButton.Name = "_pauseRadioButton";
            this._pauseRadioButton.TabStop = true;
            this._pauseRadioButton.UseVisualStyleBackColor = true;
            // 
            // _toggleRadioButton
            // 
            resources.ApplyResources(this._toggleRadioButton, "_toggleRadioButton");
            this._toggleRadioButton.Name = "_toggleRadioButton";
            this._toggleRadioButton.TabStop = true;
            this._toggleRadioButton.UseVisualStyleBackColor = true;
            // 
            // PlayPauseDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._toggleRadioButton);
            this.Controls.Add(this._pauseRadioButton);
            this.Controls.Add(this._playRadioButton);
            this.Name = "PlayPauseDialog";
            this.Controls.SetChildIndex(this._playRadioButton, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._pauseRadioButton, 0);
            this.Controls.SetChildIndex(this._toggleRadioButton, 0);
            this.ResumeLayout(false);

        }
    }
}
