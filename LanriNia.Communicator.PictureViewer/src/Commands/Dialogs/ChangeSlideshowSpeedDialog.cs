/*
 * Lets the user choose how a slideshow speed command changes timing: set an exact number of
 * seconds, go slower by some seconds, or go faster by some seconds. Each mode has its own radio
 * button and its own up-down box. EnableAndDisable keeps only the box of the checked mode enabled,
 * and it runs on every radio change. The constructor restores a previous choice, and after the
 * dialog closes the caller reads ChangeType and SecondsNum, which both follow whichever radio is
 * checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.PictureViewer.Commands.Dialogs
{
    public class ChangeSlideshowSpeedDialog : CommandDialog
    {
        private IContainer components = null;
        private RadioButton _customRadio;
        private RadioButton _slowerRadio;
        private RadioButton _fasterRadio;
        private NumericUpDown _secNumericUpDown;
        private NumericUpDown _slowNumericUpDown;
        private NumericUpDown _fastNumericUpDown;

        /// <summary>
        /// Reads the box that belongs to the checked radio and truncates its decimal value to int;
        /// the designer limits every box to 1 through 20. When neither custom nor slower is
        /// checked, the fast box is read, which matches ChangeType's fall-through to faster.
        /// </summary>
        public int SecondsNum
        {
            get
            {
                if (_customRadio.Checked)
                {
                    return (int)_secNumericUpDown.Value;
                }
                else if (_slowerRadio.Checked)
                {
                    return (int)_slowNumericUpDown.Value;
                }
                else
                {
                    return (int)_fastNumericUpDown.Value;
                }
            }
        }

        public ChangeSlideshowSpeedType ChangeType
        {
            get
            {
                if (_customRadio.Checked)
                {
                    return ChangeSlideshowSpeedType.exact;
                }
                else if (_slowerRadio.Checked)
                {
                    return ChangeSlideshowSpeedType.slower;
                }
                else
                {
                    return ChangeSlideshowSpeedType.faster;
                }
            }
        }

        public ChangeSlideshowSpeedDialog(string name, int seconds, ChangeSlideshowSpeedType prev)
        {
            InitializeComponent();
            this.DialogText = name;

            // Checking a radio raises its CheckedChanged handler. NumericUpDown throws
            // ArgumentOutOfRangeException if seconds is outside 1 to 20. A prev outside the three
            // cases checks no radio and leaves every box at its default of 3.
            switch (prev)
            {
                case ChangeSlideshowSpeedType.exact:
                    _customRadio.Checked = true;
                    _secNumericUpDown.Value = seconds;
                    break;
                case ChangeSlideshowSpeedType.slower:
                    _slowerRadio.Checked = true;
                    _slowNumericUpDown.Value = seconds;
                    break;
                case ChangeSlideshowSpeedType.faster:
                    _fasterRadio.Checked = true;
                    _fastNumericUpDown.Value = seconds;
                    break;
            }

            // Called again so the enabled state is right even when no radio was checked above; in
            // that case all three boxes end up disabled.
            EnableAndDisable();
        }

        private void EnableAndDisable()
        {
            _secNumericUpDown.Enabled = _customRadio.Checked;
            _slowNumericUpDown.Enabled = _slowerRadio.Checked;
            _fastNumericUpDown.Enabled = _fasterRadio.Checked;
        }

        private void _customRadio_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        private void _slowerRadio_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
        }

        private void _fasterRadio_CheckedChanged(object sender, EventArgs e)
        {
            EnableAndDisable();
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
        /// Designer layout: the form's resources supply texts and positions, BeginInit and EndInit
        /// wrap the up-down settings, and the SetChildIndex calls set the stacking order of the new
        /// controls and the inherited OK and Cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChangeSlideshowSpeedDialog));
            this._customRadio = new System.Windows.Forms.RadioButton();
            this._slowerRadio = new System.Windows.Forms.RadioButton();
            this._fasterRadio = new System.Windows.Forms.RadioButton();
            this._secNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._slowNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._fastNumericUpDown = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this._secNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._slowNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._fastNumericUpDown)).BeginInit();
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
            // _customRadio
            // 
            resources.ApplyResources(this._customRadio, "_customRadio");
            this._customRadio.Name = "_customRadio";
            this._customRadio.TabStop = true;
            this._customRadio.UseVisualStyleBackColor = true;
            this._customRadio.CheckedChanged += new System.EventHandler(this._customRadio_CheckedChanged);
            // 
            // _slowerRadio
            // 
            resources.ApplyResources(this._slowerRadio, "_slowerRadio");
            this._slowerRadio.Name = "_slowerRadio";
            this._slowerRadio.TabStop = true;
            this._slowerRadio.UseVisualStyleBackColor = true;
            this._slowerRadio.CheckedChanged += new System.EventHandler(this._slowerRadio_CheckedChanged);
            // 
            // _fasterRadio
            // 
            resources.ApplyResources(this._fasterRadio, "_fasterRadio");
            this._fasterRadio.Name = "_fasterRadio";
            this._fasterRadio.TabStop = true;
            this._fasterRadio.UseVisualStyleBackColor = true;
            this._fasterRadio.CheckedChanged += new System.EventHandler(this._fasterRadio_CheckedChanged);
            // 
            // _secNumericUpDown
            // 
            resources.ApplyResources(this._secNumericUpDown, "_secNumericUpDown");
            this._secNumericUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this._secNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._secNumericUpDown.Name = "_secNumericUpDown";
            this._secNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // _slowNumericUpDown
            // 
            resources.ApplyResources(this._slowNumericUpDown, "_slowNumericUpDown");
            this._slowNumericUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this._slowNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._slowNumericUpDown.Name = "_slowNumericUpDown";
            this._slowNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // _fastNumericUpDown
            // 
            resources.ApplyResources(this._fastNumericUpDown, "_fastNumericUpDown");
            this._fastNumericUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this._fastNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._fastNumericUpDown.Name = "_fastNumericUpDown";
            this._fastNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // ChangeSlideshowSpeedDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._fastNumericUpDown);
            this.Controls.Add(this._slowNumericUpDown);
            this.Controls.Add(this._secNumericUpDown);
            this.Controls.Add(this._fasterRadio);
            this.Controls.Add(this._slowerRadio);
            this.Controls.Add(this._customRadio);
            this.Name = "ChangeSlideshowSpeedDialog";
            this.Controls.SetChildIndex(this._customRadio, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._slowerRadio, 0);
            this.Controls.SetChildIndex(this._fasterRadio, 0);
            this.Controls.SetChildIndex(this._secNumericUpDown, 0);
            this.Controls.SetChildIndex(this._slowNumericUpDown, 0);
            this.Controls.SetChildIndex(this._fastNumericUpDown, 0);
            ((System.ComponentModel.ISupportInitialize)(this._secNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._slowNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._fastNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
