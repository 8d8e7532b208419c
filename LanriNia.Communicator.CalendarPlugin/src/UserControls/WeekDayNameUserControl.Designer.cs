namespace LanriNia.Communicator.CalendarPlugin.UserControls
{
    partial class WeekDayNameUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeekDayNameUserControl));
            this._writeShortNameCB = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // _writeShortNameCB
            // 
            resources.ApplyResources(this._writeShortNameCB, "_writeShortNameCB");
            this._writeShortNameCB.Name = "_writeShortNameCB";
            this._writeShortNameCB.UseVisualStyleBackColor = true;
            // 
            // WeekDayNameUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._writeShortNameCB);
            this.Name = "WeekDayNameUserControl";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox _writeShortNameCB;


    }
}
