namespace LanriNia.Communicator.SkypePlugin.Forms
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using LanriNia.Communicator.PluginUtilities;

    /// <summary>
    /// Represents dialog for history period choose.
    /// </summary>
    internal partial class HistoryPeriodsForm : CommandDialog
    {
        /// <summary>
        /// Creates new instance.
        /// </summary>
        internal HistoryPeriodsForm()
        {
            // The designer code preselects Yesterday, and the drop-down stays enabled until the
            // check box changes state.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets chosed history period.
        /// </summary>
        internal ButtonProperties.HistoryPeriod HistoryPeriod
        {
            get
            {
                return this._statusComboBox.SelectedItem;
            }

            set
            {
                this._statusComboBox.SelectedItem = value;
            }
        }

        /// <summary>
        /// Gets or sets is by button type chosen flag.
        /// </summary>
        internal bool ChoosedByButton
        {
            get
            {
                return this._byButtonTypeButton.Checked;
            }

            set
            {
                // Assigning a different value raises CheckedChanged, which enables or disables the
                // drop-down to match. Assigning the current value raises nothing.
                this._byButtonTypeButton.Checked = value;
            }
        }

        /// <summary>
        /// Event handler for 'by button type' checkbox check status change.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event parameters.</param>
        private void _byButtonTypeButton_CheckedChanged(object sender, EventArgs e)
        {
            // While "by button type" is checked, the period drop-down is disabled. Its selection
            // is kept and is still returned by HistoryPeriod.
            this._statusComboBox.Enabled = !this._byButtonTypeButton.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only created when the designer adds non-visual components, so it can
            // be null here.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            ComponentResourceManager resources = 
                new ComponentResourceManager(typeof(HistoryPeriodsForm));
            this.label1 = new Label();
            this._byButtonTypeButton = new CheckBox();
            this._statusComboBox = new Controls.HistoryPeriodDropDown();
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _byButtonTypeButton
            // 
            resources.ApplyResources(this._byButtonTypeButton, "_byButtonTypeButton");
            this._byButtonTypeButton.Name = "_byButtonTypeButton";
            this._byButtonTypeButton.UseVisualStyleBackColor = true;
            this._byButtonTypeButton.CheckedChanged += new EventHandler(this._byButtonTypeButton_CheckedChanged);
            // 
            // _statusComboBox
            // 
            this._statusComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this._statusComboBox.FormattingEnabled = true;
            resources.ApplyResources(this._statusComboBox, "_statusComboBox");
            this._statusComboBox.Name = "_statusComboBox";
            this._statusComboBox.SelectedItem = LanriNia.Communicator.SkypePlugin.ButtonProperties.HistoryPeriod.Yesterday;
            // 
            // HistoryPeriodsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._statusComboBox);
            this.Controls.Add(this._byButtonTypeButton);
            this.Controls.Add(this.label1);
            this.Name = "HistoryPeriodsForm";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._byButtonTypeButton, 0);
            this.Controls.SetChildIndex(this._statusComboBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Label for history period drop-down.
        /// </summary>
        private Label label1;

        /// <summary>
        /// By button type checkbox.
        /// </summary>
        private CheckBox _byButtonTypeButton;

        /// <summary>
        /// Drop-down with history periods.
        /// </summary>
        private Controls.HistoryPeriodDropDown _statusComboBox;
    }
}
