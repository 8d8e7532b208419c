/*
 * Gives a dialog for choosing how a numeric setting changes: an absolute value, or an increase or
 * decrease by an amount. Each mode has a radio button and its own up-down box. The constructor
 * replaces the designer's ranges and steps with the caller's, so it must run before SetChangeValue
 * stores values. Callers read ChangeType and ChangeValue for the checked mode. Two text boxes hold
 * optional bounds, with int.MinValue and int.MaxValue standing for a blank box.
 */
using System.Windows.Forms;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Metrics;

namespace LanriNia.Communicator.CoreSettings.EyeTracking
{
    public class SetNumericValueDialog : CommandDialog
    {
        /// <summary>
        /// Holds designer-created components and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private NumericUpDown _numericUpDownIncrease;
        private NumericUpDown _numericUpDownDecrease;
        private NumericUpDown _numericUpDownAbsolute;
        private RadioButton _radioButtonIncrease;
        private RadioButton _radioButtonDecrease;
        private RadioButton _radioButtonAbsolute;
        private Label _labelUnitAbsolute;
        private Label _labelUnitDecrease;
        private Label _labelUnitIncrease;
        /// <summary>
        /// Raw text for the decrease bound; LowestAllowedOnDecrease parses it on each read.
        /// </summary>
        private TextBox _textBoxLowestAllowedOnDecrease;
        private Label _labelMinValue;
        private Label _labelHighest;
        private TextBox _textBoxHighestAllowedOnIncrease;

        /// <param name="unit">The unit which will be viewed after the user-changable value</param>
        /// <param name="absoluteMinValue">The value which will be automatically inserted lowest value for the absolute mode</param>
        /// <param name="absoluteMaxValue">The value which will be automatically inserted highest value for the absolute mode</param>
        /// <param name="absoluteStep">Steps which will be increased or decreased with the arrows near the number box for the absolute mode</param>
        /// <param name="relativeMinValue">The value which will be automatically inserted lowest value for the relative mode(increase/decrease)</param>
        /// <param name="relativeMaxValue">The value which will be automatically inserted highest value for the relative mode(increase/decrease)</param>
        /// <param name="relativeStep">Steps which will be increased or decreased with the arrows near the number box for the relative mode(increase/decrease)</param>
        public SetNumericValueDialog(string unit, int absoluteMinValue, int absoluteMaxValue, int absoluteStep, int relativeMinValue, int relativeMaxValue, int relativeStep)
        {
            // Must come first, because the controls set below are created there.
            InitializeComponent();

            _labelUnitAbsolute.Text = unit;
            _labelUnitDecrease.Text = unit;
            _labelUnitIncrease.Text = unit;

            // Minimum is set before Maximum. NumericUpDown raises Maximum when a new Minimum
            // exceeds it and keeps Value in range, so the pair ends as given. Example: designer
            // value 1 with a minimum of 100 becomes 100.
            _numericUpDownAbsolute.Minimum = absoluteMinValue;
            _numericUpDownAbsolute.Maximum = absoluteMaxValue;
            _numericUpDownAbsolute.Increment = absoluteStep;

            _numericUpDownDecrease.Minimum = relativeMinValue;
            _numericUpDownDecrease.Maximum = relativeMaxValue;
            _numericUpDownDecrease.Increment = relativeStep;

            _numericUpDownIncrease.Minimum = relativeMinValue;
            _numericUpDownIncrease.Maximum = relativeMaxValue;
            _numericUpDownIncrease.Increment = relativeStep;
        }

        public ChangeType ChangeType
        {
            get
            {
                // Falls back to Absolute when neither Decrease nor Increase is checked.
                ChangeType change = ChangeType.Absolute;
                if (_radioButtonDecrease.Checked)
                {
                    change = ChangeType.Decrease;
                }
                else if (_radioButtonIncrease.Checked)
                {
                    change = ChangeType.Increase;
                }

                return change;
            }
            set
            {
                // A value outside the three cases leaves the radio buttons as they are.
                switch (value)
                {
                    case ChangeType.Absolute:
                        _radioButtonAbsolute.Checked = true;
                        break;
                    case ChangeType.Decrease:
                        _radioButtonDecrease.Checked = true;
                        break;
                    case ChangeType.Increase:
                        _radioButtonIncrease.Checked = true;
                        break;
                }
            }
        }

        public int ChangeValue
        {
            get
            {
                // Stays -1 if no radio button is checked. The (int) casts below drop any
                // fractional part of the decimal value.
                int value = -1;
                if (_radioButtonAbsolute.Checked)
                {
                    value = (int)_numericUpDownAbsolute.Value;
                }
                else if (_radioButtonDecrease.Checked)
                {
                    value = (int)_numericUpDownDecrease.Value;
                }
                else if (_radioButtonIncrease.Checked)
                {
                    value = (int)_numericUpDownIncrease.Value;
                }

                return value;
            }
        }

        public int LowestAllowedOnDecrease
        {
            get
            {
                int value;
                // Blank or non-numeric text yields int.MinValue.
                if (!int.TryParse(_textBoxLowestAllowedOnDecrease.Text, out value))
                {
                    value = int.MinValue;
                }

                return value;
            }
            set
            {
                // Passing int.MinValue leaves the box untouched rather than writing the sentinel.
                // It does not clear earlier text.
                if (value != int.MinValue)
                {
                    _textBoxLowestAllowedOnDecrease.Text = value.ToString();
                }
            }
        }
        public int HighestAllowedOnIncrease
        {
            get
            {
                int value;
                // Same scheme as LowestAllowedOnDecrease, with int.MaxValue as the sentinel for
                // blank or unparsable text.
                if (!int.TryParse(_textBoxHighestAllowedOnIncrease.Text, out value))
                {
                    value = int.MaxValue;
                }

                return value;
            }
            set
            {
                if (value != int.MaxValue)
                {
                    _textBoxHighestAllowedOnIncrease.Text = value.ToString();
                }
            }
        }

        public void SetChangeValue(ChangeType changeType, int value)
        {
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
            // the value must fit the range the constructor set for that mode. An unmatched
            // changeType does nothing.
            switch (changeType)
            {
                case ChangeType.Absolute:
                    _numericUpDownAbsolute.Value = value;
                    break;
                case ChangeType.Decrease:
                    _numericUpDownDecrease.Value = value;
                    break;
                case ChangeType.Increase:
                    _numericUpDownIncrease.Value = value;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on explicit disposal, then lets the base dispose
            // the form.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetNumericValueDialog));
            _numericUpDownIncrease = new System.Windows.Forms.NumericUpDown();
            _numericUpDownDecrease = new System.Windows.Forms.NumericUpDown();
            _numericUpDownAbsolute = new System.Windows.Forms.NumericUpDown();
            _radioButtonIncrease = new System.Windows.Forms.RadioButton();
            _radioButtonDecrease = new System.Windows.Forms.RadioButton();
            _radioButtonAbsolute = new System.Windows.Forms.RadioButton();
            _labelUnitAbsolute = new System.Windows.Forms.Label();
            _labelUnitDecrease = new System.Windows.Forms.Label();
            _labelUnitIncrease = new System.Windows.Forms.Label();
            _textBoxLowestAllowedOnDecrease = new System.Windows.Forms.TextBox();
            _labelMinValue = new System.Windows.Forms.Label();
            _labelHighest = new System.Windows.Forms.Label();
            _textBoxHighestAllowedOnIncrease = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this._numericUpDownIncrease)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericUpDownDecrease)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericUpDownAbsolute)).BeginInit();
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
            // _numericUpDownIncrease
            // 
            this._numericUpDownIncrease.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this._numericUpDownIncrease, "_numericUpDownIncrease");
            this._numericUpDownIncrease.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._numericUpDownIncrease.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._numericUpDownIncrease.Name = "_numericUpDownIncrease";
            this._numericUpDownIncrease.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _numericUpDownDecrease
            // 
            this._numericUpDownDecrease.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this._numericUpDownDecrease, "_numericUpDownDecrease");
            this._numericUpDownDecrease.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._numericUpDownDecrease.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._numericUpDownDecrease.Name = "_numericUpDownDecrease";
            this._numericUpDownDecrease.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _numericUpDownAbsolute
            // 
            this._numericUpDownAbsolute.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            resources.ApplyResources(this._numericUpDownAbsolute, "_numericUpDownAbsolute");
            this._numericUpDownAbsolute.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._numericUpDownAbsolute.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._numericUpDownAbsolute.Name = "_numericUpDownAbsolute";
            this._numericUpDownAbsolute.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _radioButtonIncrease
            // 
            resources.ApplyResources(this._radioButtonIncrease, "_radioButtonIncrease");
            this._radioButtonIncrease.Name = "_radioButtonIncrease";
            this._radioButtonIncrease.UseVisualStyleBackColor = true;
            // 
            // _radioButtonDecrease
            // 
            resources.ApplyResources(this._radioButtonDecrease, "_radioButtonDecrease");
            this._radioButtonDecrease.Name = "_radioButtonDecrease";
            this._radioButtonDecrease.UseVisualStyleBackColor = true;
            // 
            // _radioButtonAbsolute
            // 
            this._radioButtonAbsolute.Checked = true;
            resources.ApplyResources(this._radioButtonAbsolute, "_radioButtonAbsolute");
            this._radioButtonAbsolute.Name = "_radioButtonAbsolute";
            this._radioButtonAbsolute.TabStop = true;
            this._radioButtonAbsolute.UseVisualStyleBackColor = true;
            // 
            // _labelUnitAbsolute
            // 
            resources.ApplyResources(this._labelUnitAbsolute, "_labelUnitAbsolute");
            this._labelUnitAbsolute.Name = "_labelUnitAbsolute";
            // 
            // _labelUnitDecrease
            // 
            resources.ApplyResources(this._labelUnitDecrease, "_labelUnitDecrease");
            this._labelUnitDecrease.Name = "_labelUnitDecrease";
            // 
            // _labelUnitIncrease
            // 
            resources.ApplyResources(this._labelUnitIncrease, "_labelUnitIncrease");
            this._labelUnitIncrease.Name = "_labelUnitIncrease";
            // 
            // _textBoxLowestAllowedOnDecrease
            // 
            resources.ApplyResources(this._textBoxLowestAllowedOnDecrease, "_textBoxLowestAllowedOnDecrease");
            this._textBoxLowestAllowedOnDecrease.Name = "_textBoxLowestAllowedOnDecrease";
            // 
            // _labelMinValue
            // 
            resources.ApplyResources(this._labelMinValue, "_labelMinValue");
            this._labelMinValue.Name = "_labelMinValue";
            // 
            // _labelHighest
            // 
            resources.ApplyResources(this._labelHighest, "_labelHighest");
            this._labelHighest.Name = "_labelHighest";
            // 
            // _textBoxHighestAllowedOnIncrease
            // 
            resources.ApplyResources(this._textBoxHighestAllowedOnIncrease, "_textBoxHighestAllowedOnIncrease");
            this._textBoxHighestAllowedOnIncrease.Name = "_textBoxHighestAllowedOnIncrease";
            // 
            // SetNumericValueDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._labelHighest);
            this.Controls.Add(this._textBoxHighestAllowedOnIncrease);
            this.Controls.Add(this._labelMinValue);
            this.Controls.Add(this._textBoxLowestAllowedOnDecrease);
            this.Controls.Add(this._labelUnitIncrease);
            this.Controls.Add(this._labelUnitDecrease);
            this.Controls.Add(this._labelUnitAbsolute);
            this.Controls.Add(this._numericUpDownIncrease);
            this.Controls.Add(this._numericUpDownDecrease);
            this.Controls.Add(this._numericUpDownAbsolute);
            this.Controls.Add(this._radioButtonIncrease);
            this.Controls.Add(this._radioButtonDecrease);
            this.Controls.Add(this._radioButtonAbsolute);
            this.Name = "SetNumericValueDialog";
            this.Controls.SetChildIndex(this._radioButtonAbsolute, 0);
            this.Controls.SetChildIndex(this._radioButtonDecrease, 0);
            this.Controls.SetChildIndex(this._radioButtonIncrease, 0);
            this.Controls.SetChildIndex(this._numericUpDownAbsolute, 0);
            this.Controls.SetChildIndex(this._numericUpDownDecrease, 0);
            this.Controls.SetChildIndex(this._numericUpDownIncrease, 0);
            this.Controls.SetChildIndex(this._labelUnitAbsolute, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._labelUnitDecrease, 0);
            this.Controls.SetChildIndex(this._labelUnitIncrease, 0);
            this.Controls.SetChildIndex(this._textBoxLowestAllowedOnDecrease, 0);
            this.Controls.SetChildIndex(this._labelMinValue, 0);
            this.Controls.SetChildIndex(this._textBoxHighestAllowedOnIncrease, 0);
            this.Controls.SetChildIndex(this._labelHighest, 0);
            ((System.ComponentModel.ISupportInitialize)(this._numericUpDownIncrease)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericUpDownDecrease)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._numericUpDownAbsolute)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
