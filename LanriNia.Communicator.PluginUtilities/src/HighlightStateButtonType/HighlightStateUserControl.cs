/*
 * Edit panel with two radio buttons that choose whether the button is highlighted when the feature
 * is Enabled or when it is Disabled. It changes the given properties object in place, so the
 * caller reads the result from HighlightStateProperties after editing. Each radio button's
 * CheckedChanged handler writes its own state into that object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.PluginUtilities.HighlightStateButtonType
{
    public class HighlightStateUserControl : ButtonPropertiesUserControl
    {
        private IContainer components;
        private Label label1;
        private RadioButton _enabledRadioButton;
        private RadioButton _disabledRadioButton;

        public HighlightStateUserControl(HighlightStateProperties highlightStateProperties)
        {
            // Stored before InitializeComponent wires the handlers, because checking a radio
            // button below raises CheckedChanged, and that handler writes to this object.
            HighlightStateProperties = highlightStateProperties;
            InitializeComponent();
            // Any state other than Enabled selects the Disabled button.
            if (HighlightStateProperties.StateToHighlight == State.Enabled)
            {
                _enabledRadioButton.Checked = true;
            }
            else
            {
                _disabledRadioButton.Checked = true;
            }
        }

        public HighlightStateProperties HighlightStateProperties { get; private set; }

        private void EnabledRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // Writes Enabled on every CheckedChanged of this button, without reading Checked.
            HighlightStateProperties.StateToHighlight = State.Enabled;
        }

        private void DisabledRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // Writes Disabled on every CheckedChanged of this button, without reading Checked.
            HighlightStateProperties.StateToHighlight = State.Disabled;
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
            label1 = new Label();
            _enabledRadioButton = new RadioButton();
            _disabledRadioButton = new RadioButton();
            SuspendLayout();
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(4, 4);
            label1.Name = "label1";
            label1.Size = new Size(93, 13);
            label1.TabIndex = 0;
            label1.Text = "When to highlight:";
            //
            // _enabledRadioButton
            //
            _enabledRadioButton.AutoSize = true;
            _enabledRadioButton.Location = new Point(23, 26);
            _enabledRadioButton.Name = "_enabledRadioButton";
            _enabledRadioButton.Size = new Size(64, 17);
            _enabledRadioButton.TabIndex = 1;
            _enabledRadioButton.TabStop = true;
            _enabledRadioButton.Text = "&Enabled";
            _enabledRadioButton.UseVisualStyleBackColor = true;
            _enabledRadioButton.CheckedChanged += EnabledRadioButtonCheckedChanged;
            //
            // _disabledRadioButton
            //
            _disabledRadioButton.AutoSize = true;
            _disabledRadioButton.Location = new Point(23, 50);
            _disabledRadioButton.Name = "_disabledRadioButton";
            _disabledRadioButton.Size = new Size(66, 17);
            _disabledRadioButton.TabIndex = 2;
            _disabledRadioButton.TabStop = true;
            _disabledRadioButton.Text = "&Disabled";
            _disabledRadioButton.UseVisualStyleBackColor = true;
            _disabledRadioButton.CheckedChanged += DisabledRadioButtonCheckedChanged;
            //
            // HighlightStateUserControl
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_disabledRadioButton);
            Controls.Add(_enabledRadioButton);
            Controls.Add(label1);
            Name = "HighlightStateUserControl";
            Size = new Size(234, 88);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
