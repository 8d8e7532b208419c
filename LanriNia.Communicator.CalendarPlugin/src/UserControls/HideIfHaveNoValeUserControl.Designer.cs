namespace LanriNia.Communicator.CalendarPlugin.UserControls
{
    partial class HideIfHaveNoValeUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HideIfHaveNoValeUserControl));
            this._noDateCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // _noDateCheckBox
            // 
            resources.ApplyResources(this._noDateCheckBox, "_noDateCheckBox");
            this._noDateCheckBox.Name = "_noDateCheckBox";
            // 
            // HideIfHaveNoValeUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._noDateCheckBox);
            this.Name = "HideIfHaveNoValeUserControl";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox _noDateCheckBox;
    }
}
