namespace LanriNia.Communicator.SkypePlugin.Forms
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using LanriNia.Communicator.PluginUtilities;
    using LanriNia.Communicator.SkypePlugin.Utilities;

    /// <summary>
    /// Represents dialog for status choose.
    /// </summary>
    public partial class SetStatusForm : CommandDialog
    {
        /// <summary>
        /// Represents chosen status index.
        /// </summary>
        public int ChoosedStatusIndex
        {
            get
            {
                // The index follows the order of OnlineStatusProvider.Statuses. It is -1 when
                // nothing is selected.
                return this._statusComboBox.SelectedIndex;
            }
        }

        /// <summary>
        /// Represents chosen status by type.
        /// </summary>
        public bool ChoosedByButtonStatus
        {
            get
            {
                return this._byButtonTypeButton.Checked;
            }
        }

        /// <summary>
        /// Creates new instance.
        /// </summary>
        /// <param name="previous">Previous (suggested) index.</param>
        /// <param name="byType">Choosed by type flag.</param>
        public SetStatusForm(int previous, bool byType)
        {
            this.InitializeComponent();
            // Any items loaded from resources are removed, so that indices map one to one onto
            // OnlineStatusProvider.Statuses.
            this._statusComboBox.Items.Clear();

            foreach (string status in OnlineStatusProvider.Statuses)
            {
                this._statusComboBox.Items.Add(status);
            }

            // This must come after the list is filled. The previous value must be between -1 and
            // the status count minus one, otherwise the ComboBox throws
            // ArgumentOutOfRangeException.
            this._statusComboBox.SelectedIndex = previous;
            this._byButtonTypeButton.Checked = byType;
            // When the dialog opens in by-type mode, the drop-down starts disabled. The suggested
            // index stays selected and is returned by ChoosedStatusIndex.
            if (byType)
            {
                this._statusComboBox.Enabled = false;
            }
        }

        /// <summary>
        /// Event handler for 'by button type' checkbox check status change.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event parameters.</param>
        private void _byButtonTypeButton_CheckedChanged(object sender, EventArgs e)
        {
            // The status choice does not apply while "by button type" is checked. The selection is
            // kept and is not cleared.
            this._statusComboBox.Enabled = !this._byButtonTypeButton.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
                new ComponentResourceManager(typeof(SetStatusForm));
            this._statusComboBox = new ComboBox();
            this._byButtonTypeButton = new CheckBox();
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
            // _statusComboBox
            // 
            this._statusComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this._statusComboBox.FormattingEnabled = true;
            resources.ApplyResources(this._statusComboBox, "_statusComboBox");
            this._statusComboBox.Name = "_statusComboBox";
            // 
            // _byButtonTypeButton
            // 
            resources.ApplyResources(this._byButtonTypeButton, "_byButtonTypeButton");
            this._byButtonTypeButton.Name = "_byButtonTypeButton";
            this._byButtonTypeButton.UseVisualStyleBackColor = true;
            this._byButtonTypeButton.CheckedChanged += new EventHandler(this._byButtonTypeButton_CheckedChanged);
            // 
            // SetStatusForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._byButtonTypeButton);
            this.Controls.Add(this._statusComboBox);
            this.Name = "SetStatusForm";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._statusComboBox, 0);
            this.Controls.SetChildIndex(this._byButtonTypeButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Status drop down list.
        /// </summary>
        private ComboBox _statusComboBox;

        /// <summary>
        /// By button type checkbox.
        /// </summary>
        private CheckBox _byButtonTypeButton;
    }
}
