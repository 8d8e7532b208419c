/*
 * Shows three radio buttons for Enable, Disable and Toggle, and keeps the Operation of the
 * supplied property container in step with them. The constructor builds the controls and checks
 * the button that matches the container's current value. Each button's CheckedChanged handler then
 * writes its own operation back into the container, and the Load handler sets the caption to the
 * title passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.PluginUtilities.ActionBasics.EnableDisableToggle
{
    public class EnableDisableToggleForm : OKCancleDialog
    {
        private readonly EnableDisableTogglePropertyContainer _propertyContainer;
        private readonly string _title;
        private System.ComponentModel.IContainer components;
        private RadioButton _enableRadioButton;
        private RadioButton _disableRadioButton;
        private RadioButton _toggleRadioButton;

        public EnableDisableToggleForm(string title, EnableDisableTogglePropertyContainer propertyContainer)
        {
            _title = title;
            _propertyContainer = propertyContainer;
            InitializeComponent();

            // This must run after InitializeComponent, because the radio button fields are null
            // before it; an undefined operation value throws here.
            OperationToRadioButton(_propertyContainer.Operation).Checked = true;
        }

        /// <summary>
        /// Maps each of the three operations to its radio button; any other value throws
        /// ArgumentException.
        /// </summary>
        public RadioButton OperationToRadioButton(Operation operation)
        {
            switch (operation)
            {
                case Operation.Enable:
                    return _enableRadioButton;
                case Operation.Disable:
                    return _disableRadioButton;
                case Operation.Toggle:
                    return _toggleRadioButton;
                default:
                    throw new ArgumentException("Invalid EnableDisableToggle.Operation enum value.");
            }
        }

        private void EnableRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            _propertyContainer.Operation = Operation.Enable;
        }

        private void DisableRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            _propertyContainer.Operation = Operation.Disable;
        }

        private void ToggleRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            _propertyContainer.Operation = Operation.Toggle;
        }

        private void EnableDisableToggleFormLoad(object sender, EventArgs e)
        {
            Text = _title;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the radio buttons at y 24, 48 and 72 with tab indexes 17 to 19, and moves the
        /// inherited OK and Cancel buttons below them; the ampersands make E, D and T access keys.
        /// </summary>
        private void InitializeComponent()
        {
            _enableRadioButton = new RadioButton();
            _disableRadioButton = new RadioButton();
            _toggleRadioButton = new RadioButton();
            SuspendLayout();
            // 
            // _cancelButton
            // 
            _cancelButton.Location = new Point(184, 113);
            // 
            // _okButton
            // 
            _okButton.Location = new Point(105, 113);
            // 
            // _enableRadioButton
            // 
            _enableRadioButton.AutoSize = true;
            _enableRadioButton.Location = new Point(33, 24);
            _enableRadioButton.Name = "_enableRadioButton";
            _enableRadioButton.Size = new Size(58, 17);
            _enableRadioButton.TabIndex = 17;
            _enableRadioButton.TabStop = true;
            _enableRadioButton.Text = "&Enable";
            _enableRadioButton.UseVisualStyleBackColor = true;
            _enableRadioButton.CheckedChanged += EnableRadioButtonCheckedChanged;
            // 
            // _disableRadioButton
            // 
            _disableRadioButton.AutoSize = true;
            _disableRadioButton.Location = new Point(33, 48);
            _disableRadioButton.Name = "_disableRadioButton";
            _disableRadioButton.Size = new Size(60, 17);
            _disableRadioButton.TabIndex = 18;
            _disableRadioButton.TabStop = true;
            _disableRadioButton.Text = "&Disable";
            _disableRadioButton.UseVisualStyleBackColor = true;
            _disableRadioButton.CheckedChanged += DisableRadioButtonCheckedChanged;
            // 
            // _toggleRadioButton
            // 
            _toggleRadioButton.AutoSize = true;
            _toggleRadioButton.Location = new Point(33, 72);
            _toggleRadioButton.Name = "_toggleRadioButton";
            _toggleRadioButton.Size = new Size(58, 17);
            _toggleRadioButton.TabIndex = 19;
            _toggleRadioButton.TabStop = true;
            _toggleRadioButton.Text = "&Toggle";
            _toggleRadioButton.UseVisualStyleBackColor = true;
            _toggleRadioButton.CheckedChanged += ToggleRadioButtonCheckedChanged;
            // 
            // EnableDisableToggleForm
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(271, 148);
            Controls.Add(_toggleRadioButton);
            Controls.Add(_disableRadioButton);
            Controls.Add(_enableRadioButton);
            Name = "EnableDisableToggleForm";
            Load += EnableDisableToggleFormLoad;
            Controls.SetChildIndex(_okButton, 0);
            Controls.SetChildIndex(_cancelButton, 0);
            Controls.SetChildIndex(_enableRadioButton, 0);
            Controls.SetChildIndex(_disableRadioButton, 0);
            Controls.SetChildIndex(_toggleRadioButton, 0);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
