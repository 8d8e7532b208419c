namespace LanriNia.Communicator.CalendarPlugin.UserControls
{
    partial class ShowIfButtonHasAppointment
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowIfButtonHasAppointment));
            this._noAppointmentCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // _noAppointmentCheckBox
            // 
            resources.ApplyResources(this._noAppointmentCheckBox, "_noAppointmentCheckBox");
            this._noAppointmentCheckBox.Name = "_noAppointmentCheckBox";
            // 
            // ShowIfButtonHasAppointment
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._noAppointmentCheckBox);
            this.Name = "ShowIfButtonHasAppointment";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox _noAppointmentCheckBox;
    }
}
