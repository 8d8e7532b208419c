/*
 * Dialog for picking a delay in a spin box that takes 0.01 to 10 in steps of 0.1 with two
 * decimals; DelayDecimal returns the chosen value.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanriNia.Communicator.PluginUtilities.Forms
{
    public class ChooseDelayCommandDialog : CommandDialog
    {
        private IContainer components;
        private Label label1;
        private NumericUpDown _delayNumericUpDown;

        /// <summary>
        /// The range is set inside InitializeComponent, so the given time is applied after it;
        /// NumericUpDown throws for a value outside 0.01–10.
        /// </summary>
        public ChooseDelayCommandDialog(decimal time)
        {
            InitializeComponent();
            _delayNumericUpDown.Value = time;
        }

        public decimal DelayDecimal
        {
            get
            {
                return _delayNumericUpDown.Value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ChooseDelayCommandDialog));
            label1 = new Label();
            _delayNumericUpDown = new NumericUpDown();
            ((ISupportInitialize)_delayNumericUpDown).BeginInit();
            SuspendLayout();
            //
            // _cancelButton
            //
            resources.ApplyResources(_cancelButton, "_cancelButton");
            //
            // _okButton
            //
            resources.ApplyResources(_okButton, "_okButton");
            //
            // label1
            //
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            //
            // _delayNumericUpDown
            //
            _delayNumericUpDown.BackColor = SystemColors.Window;
            _delayNumericUpDown.DecimalPlaces = 2;
            _delayNumericUpDown.Increment = 0.1m;
            resources.ApplyResources(_delayNumericUpDown, "_delayNumericUpDown");
            _delayNumericUpDown.Maximum = 10m;
            _delayNumericUpDown.Minimum = 0.01m;
            _delayNumericUpDown.Name = "_delayNumericUpDown";
            _delayNumericUpDown.Value = 1.0m;
            //
            // ChooseDelayCommandDialog
            //
            resources.ApplyResources(this, "$this");
            Controls.Add(label1);
            Controls.Add(_delayNumericUpDown);
            Name = "ChooseDelay";
            Controls.SetChildIndex(_okButton, 0);
            Controls.SetChildIndex(_cancelButton, 0);
            Controls.SetChildIndex(_delayNumericUpDown, 0);
            Controls.SetChildIndex(label1, 0);
            ((ISupportInitialize)_delayNumericUpDown).EndInit();
            ResumeLayout(false);
        }
    }
}
