/*
 * Dialog for choosing one of three dwell-time changes, an exact value, a slower step or a faster
 * step, each row with its own seconds spinner. The constructor checks the radio button for the
 * saved change type and loads the saved seconds into that row's spinner. EnableAndDisable keeps
 * only the checked row's spinner enabled, and every radio's CheckedChanged handler reruns it.
 * After the dialog closes the caller reads ChangeType and SecondsNum, which test the radios in the
 * same order so the type and the amount come from the same row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.CoreSettings.Properties;

namespace LanriNia.Communicator.CoreSettings
{
    public class SetDwellTimeDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
    {
        #region Fields
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.NumericUpDown _fastNumericUpDown;
        private System.Windows.Forms.NumericUpDown _slowNumericUpDown;
        private System.Windows.Forms.NumericUpDown _secNumericUpDown;
        private System.Windows.Forms.RadioButton _fasterRadio;
        private System.Windows.Forms.RadioButton _slowerRadio;
        private System.Windows.Forms.RadioButton _customRadio;
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="prev">The previously saved change type</param>
        /// <param name="seconds">The previously saved number of seconds</param>
        public SetDwellTimeDialog(ChangeSpeedType prev, decimal seconds)
        {
            InitializeComponent();
            switch (prev)
            {
                case ChangeSpeedType.Exact:
                    _customRadio.Checked = true;
                    // NumericUpDown throws ArgumentOutOfRangeException when Value is outside its
                    // Minimum to Maximum range, so the saved seconds must fit the designer limits.
                    _secNumericUpDown.Value = seconds;
                    break;
                case ChangeSpeedType.Slower:
                    _slowerRadio.Checked = true;
                    _slowNumericUpDown.Value = seconds;
                    break;
                case ChangeSpeedType.Faster:
                    _fasterRadio.Checked = true;
                    _fastNumericUpDown.Value = seconds;
                    break;
            }
            // Checking a radio above already runs its handler, but when prev matches no case no
            // radio is checked and no handler runs; this call then disables all three spinners.
            EnableAndDisable();
        }
        #endregion
        #region Properties
        public decimal SecondsNum
        {
            get 
            {
                // Starts from the faster spinner, so that value is returned whenever neither the
                // custom nor the slower radio is checked, including when no radio is checked at
                // all.
                decimal returnValue = _fastNumericUpDown.Value; 
                if (_customRadio.Checked)
                {
                    returnValue = _secNumericUpDown.Value;
                }
                else if (_slowerRadio.Checked)
                {
                    returnValue = _slowNumericUpDown.Value;
                }
                return returnValue;
            }
        }

        public ChangeSpeedType ChangeType
        {
            get
            {
                // Faster is the fallback here too; these checks must stay in the same order as in
                // SecondsNum so the returned type matches the returned amount.
                ChangeSpeedType returnValue = ChangeSpeedType.Faster;
                if (_customRadio.Checked)
                {
                    returnValue = ChangeSpeedType.Exact;
                }
                else if (_slowerRadio.Checked)
                {
                    returnValue = ChangeSpeedType.Slower;
                }
                return returnValue;
            }
        }
        #endregion
        #region Private Methods
        private void EnableAndDisable()
        {
            _secNumericUpDown.Enabled = _customRadio.Checked;
            _slowNumericUpDown.Enabled = _slowerRadio.Checked;
            _fastNumericUpDown.Enabled = _fasterRadio.Checked;
        }
        /// <summary>
        /// CheckedChanged fires on both check and uncheck, so switching rows reruns
        /// EnableAndDisable twice with the same result.
        /// </summary>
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
        #endregion

        #region Component Designer generated code s

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created and the call comes from Dispose
            // rather than a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetDwellTimeDialog));
            this._fastNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._slowNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._secNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this._fasterRadio = new System.Windows.Forms.RadioButton();
            this._slowerRadio = new System.Windows.Forms.RadioButton();
            this._customRadio = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this._fastNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._slowNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._secNumericUpDown)).BeginInit();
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
            // _fastNumericUpDown
            // 
            this._fastNumericUpDown.DecimalPlaces = 2;
            this._fastNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this._fastNumericUpDown, "_fastNumericUpDown");
            this._fastNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._fastNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._fastNumericUpDown.Name = "_fastNumericUpDown";
            this._fastNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _slowNumericUpDown
            // 
            this._slowNumericUpDown.DecimalPlaces = 2;
            this._slowNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this._slowNumericUpDown, "_slowNumericUpDown");
            this._slowNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._slowNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this._slowNumericUpDown.Name = "_slowNumericUpDown";
            this._slowNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _secNumericUpDown
            // 
            this._secNumericUpDown.DecimalPlaces = 2;
            this._secNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this._secNumericUpDown, "_secNumericUpDown");
            this._secNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._secNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._secNumericUpDown.Name = "_secNumericUpDown";
            this._secNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _fasterRadio
            // 
            resources.ApplyResources(this._fasterRadio, "_fasterRadio");
            this._fasterRadio.Name = "_fasterRadio";
            this._fasterRadio.TabStop = true;
            this._fasterRadio.UseVisualStyleBackColor = true;
            this._fasterRadio.CheckedChanged += new System.EventHandler(this._fasterRadio_CheckedChanged);
            // 
            // _slowerRadio
            // 
            resources.ApplyResources(this._slowerRadio, "_slowerRadio");
            this._slowerRadio.Name = "_slowerRadio";
            this._slowerRadio.TabStop = true;
            this._slowerRadio.UseVisualStyleBackColor = true;
            this._slowerRadio.CheckedChanged += new System.EventHandler(this._slowerRadio_CheckedChanged);
            // 
            // _customRadio
            // 
            resources.ApplyResources(this._customRadio, "_customRadio");
            this._customRadio.Name = "_customRadio";
            this._customRadio.TabStop = true;
            this._customRadio.UseVisualStyleBackColor = true;
            this._customRadio.CheckedChanged += new System.EventHandler(this._customRadio_CheckedChanged);
            // 
            // SetDwellTimeDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._fastNumericUpDown);
            this.Controls.Add(this._slowNumericUpDown);
            this.Controls.Add(this._secNumericUpDown);
            this.Controls.Add(this._fasterRadio);
            this.Controls.Add(this._slowerRadio);
            this.Controls.Add(this._customRadio);
            this.Name = "SetDwellTimeDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._customRadio, 0);
            this.Controls.SetChildIndex(this._slowerRadio, 0);
            this.Controls.SetChildIndex(this._fasterRadio, 0);
            this.Controls.SetChildIndex(this._secNumericUpDown, 0);
            this.Controls.SetChildIndex(this._slowNumericUpDown, 0);
            this.Controls.SetChildIndex(this._fastNumericUpDown, 0);
            ((System.ComponentModel.ISupportInitialize)(this._fastNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._slowNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._secNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
    }
}
