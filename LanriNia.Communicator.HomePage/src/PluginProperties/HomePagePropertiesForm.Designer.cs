namespace LanriNia.Communicator.HomePage.PluginProperties
{
    partial class HomePagePropertiesForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomePagePropertiesForm));
            this._showActiveSelectedDisplayCheckBox = new System.Windows.Forms.CheckBox();
            this._backgroundGetColorButton = new LanriNia.Communicator.Utilities.Forms.GetColorButton();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _showActiveSelectedDisplayCheckBox
            // 
            resources.ApplyResources(this._showActiveSelectedDisplayCheckBox, "_showActiveSelectedDisplayCheckBox");
            this._showActiveSelectedDisplayCheckBox.Name = "_showActiveSelectedDisplayCheckBox";
            this._showActiveSelectedDisplayCheckBox.UseVisualStyleBackColor = true;
            // 
            // _backgroundGetColorButton
            // 
            this._backgroundGetColorButton.BackColor = System.Drawing.SystemColors.Control;
            this._backgroundGetColorButton.ChoosedColor = System.Drawing.Color.Black;
            this._backgroundGetColorButton.ChoosedColorInt = 0;
            resources.ApplyResources(this._backgroundGetColorButton, "_backgroundGetColorButton");
            this._backgroundGetColorButton.Name = "_backgroundGetColorButton";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // HomePagePropertiesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this._backgroundGetColorButton);
            this.Controls.Add(this._showActiveSelectedDisplayCheckBox);
            this.Name = "HomePagePropertiesForm";
            this.Controls.SetChildIndex(this._showActiveSelectedDisplayCheckBox, 0);
            this.Controls.SetChildIndex(this._applyIndividualRB, 0);
            this.Controls.SetChildIndex(_okButton, 0);
            this.Controls.SetChildIndex(this._applyToAllRB, 0);
            this.Controls.SetChildIndex(_cancelButton, 0);
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this._backgroundGetColorButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LanriNia.Communicator.Utilities.Forms.GetColorButton _backgroundGetColorButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox _showActiveSelectedDisplayCheckBox;
    }
}
