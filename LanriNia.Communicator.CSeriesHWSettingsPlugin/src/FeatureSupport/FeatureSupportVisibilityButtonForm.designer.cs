namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.FeatureSupport
{
    partial class FeatureSupportVisibilityButtonForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeatureSupportVisibilityButtonForm));
            this.label1 = new System.Windows.Forms.Label();
            this._showButtonRadio = new System.Windows.Forms.RadioButton();
            this._hideButtonRadio = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this._featureListBox = new FeatureSupportDropDown();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _showButtonRadio
            // 
            resources.ApplyResources(this._showButtonRadio, "_showButtonRadio");
            this._showButtonRadio.Name = "_showButtonRadio";
            this._showButtonRadio.TabStop = true;
            this._showButtonRadio.UseVisualStyleBackColor = true;
            // 
            // _hideButtonRadio
            // 
            resources.ApplyResources(this._hideButtonRadio, "_hideButtonRadio");
            this._hideButtonRadio.Name = "_hideButtonRadio";
            this._hideButtonRadio.TabStop = true;
            this._hideButtonRadio.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _featureListBox
            // 
            this._featureListBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._featureListBox.FormattingEnabled = true;
            resources.ApplyResources(this._featureListBox, "_featureListBox");
            this._featureListBox.Name = "_featureListBox";
            // 
            // FeatureSupportVisibilityButtonForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._featureListBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._hideButtonRadio);
            this.Controls.Add(this._showButtonRadio);
            this.Controls.Add(this.label1);
            this.Name = "FeatureSupportVisibilityButtonForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton _showButtonRadio;
        private System.Windows.Forms.RadioButton _hideButtonRadio;
        private System.Windows.Forms.Label label2;
        private FeatureSupportDropDown _featureListBox;
    }
}
