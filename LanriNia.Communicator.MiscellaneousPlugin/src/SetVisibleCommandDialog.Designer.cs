namespace LanriNia.Communicator.MiscellaneousPlugin {
    partial class SetVisibleCommandDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetVisibleCommandDialog));
            this._visibleRadio = new System.Windows.Forms.RadioButton();
            this._unvisibleRadio = new System.Windows.Forms.RadioButton();
            this._toggle = new System.Windows.Forms.RadioButton();
            this._onlyTextCheckBox = new System.Windows.Forms.CheckBox();
            this.objectsCombo1 = new LanriNia.Communicator.PluginUtilities.Displays.ObjectsCombo();
            this.label1 = new System.Windows.Forms.Label();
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
            // _visibleRadio
            // 
            resources.ApplyResources(this._visibleRadio, "_visibleRadio");
            this._visibleRadio.Name = "_visibleRadio";
            this._visibleRadio.UseVisualStyleBackColor = true;
            // 
            // _unvisibleRadio
            // 
            resources.ApplyResources(this._unvisibleRadio, "_unvisibleRadio");
            this._unvisibleRadio.Name = "_unvisibleRadio";
            this._unvisibleRadio.UseVisualStyleBackColor = true;
            // 
            // _toggle
            // 
            resources.ApplyResources(this._toggle, "_toggle");
            this._toggle.Name = "_toggle";
            this._toggle.UseVisualStyleBackColor = true;
            // 
            // _onlyTextCheckBox
            // 
            resources.ApplyResources(this._onlyTextCheckBox, "_onlyTextCheckBox");
            this._onlyTextCheckBox.Name = "_onlyTextCheckBox";
            this._onlyTextCheckBox.UseVisualStyleBackColor = true;
            this._onlyTextCheckBox.CheckedChanged += new System.EventHandler(this.OnlyTextCheckBoxCheckedChanged);
            // 
            // objectsCombo1
            // 
            this.objectsCombo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.objectsCombo1, "objectsCombo1");
            this.objectsCombo1.Name = "objectsCombo1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // SetVisibleCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label1);
            this.Controls.Add(this.objectsCombo1);
            this.Controls.Add(this._onlyTextCheckBox);
            this.Controls.Add(this._toggle);
            this.Controls.Add(this._unvisibleRadio);
            this.Controls.Add(this._visibleRadio);
            this.Name = "SetVisibleCommandDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._visibleRadio, 0);
            this.Controls.SetChildIndex(this._unvisibleRadio, 0);
            this.Controls.SetChildIndex(this._toggle, 0);
            this.Controls.SetChildIndex(this._onlyTextCheckBox, 0);
            this.Controls.SetChildIndex(this.objectsCombo1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton _visibleRadio;
        private System.Windows.Forms.RadioButton _unvisibleRadio;
        private System.Windows.Forms.RadioButton _toggle;
        private System.Windows.Forms.CheckBox _onlyTextCheckBox;
        private LanriNia.Communicator.PluginUtilities.Displays.ObjectsCombo objectsCombo1;
        private System.Windows.Forms.Label label1;
    }
}
