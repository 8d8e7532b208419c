namespace LanriNia.Communicator.CalendarPlugin.UserControls
{
    partial class DayUserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DayUserControl));
            this._showAppointmentsCB = new System.Windows.Forms.CheckBox();
            this._noDateCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // _showAppointmentsCB
            // 
            this._showAppointmentsCB.Checked = true;
            this._showAppointmentsCB.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this._showAppointmentsCB, "_showAppointmentsCB");
            this._showAppointmentsCB.Name = "_showAppointmentsCB";
            this._showAppointmentsCB.UseVisualStyleBackColor = true;
            // 
            // _noDateCheckBox
            // 
            this._noDateCheckBox.Checked = true;
            this._noDateCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this._noDateCheckBox, "_noDateCheckBox");
            this._noDateCheckBox.Name = "_noDateCheckBox";
            this._noDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // DayUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._noDateCheckBox);
            this.Controls.Add(this._showAppointmentsCB);
            this.Name = "DayUserControl";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox _showAppointmentsCB;
        private System.Windows.Forms.CheckBox _noDateCheckBox;
    }
}
