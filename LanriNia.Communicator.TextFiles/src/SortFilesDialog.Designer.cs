namespace LanriNia.Communicator.TextFiles
{
    partial class SortFilesDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SortFilesDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this._dateRadio = new System.Windows.Forms.RadioButton();
            this._filenameRadio = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this._descendingRadio = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this._ascendingRadioButton = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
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
            // panel1
            // 
            this.panel1.Controls.Add(this._dateRadio);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this._filenameRadio);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // _dateRadio
            // 
            resources.ApplyResources(this._dateRadio, "_dateRadio");
            this._dateRadio.Name = "_dateRadio";
            this._dateRadio.TabStop = true;
            this._dateRadio.UseVisualStyleBackColor = true;
            // 
            // _filenameRadio
            // 
            resources.ApplyResources(this._filenameRadio, "_filenameRadio");
            this._filenameRadio.Name = "_filenameRadio";
            this._filenameRadio.TabStop = true;
            this._filenameRadio.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this._descendingRadio);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this._ascendingRadioButton);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // _descendingRadio
            // 
            resources.ApplyResources(this._descendingRadio, "_descendingRadio");
            this._descendingRadio.Name = "_descendingRadio";
            this._descendingRadio.TabStop = true;
            this._descendingRadio.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _ascendingRadioButton
            // 
            resources.ApplyResources(this._ascendingRadioButton, "_ascendingRadioButton");
            this._ascendingRadioButton.Name = "_ascendingRadioButton";
            this._ascendingRadioButton.TabStop = true;
            this._ascendingRadioButton.UseVisualStyleBackColor = true;
            // 
            // SortFilesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "SortFilesDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton _ascendingRadioButton;
        private System.Windows.Forms.RadioButton _descendingRadio;
        private System.Windows.Forms.RadioButton _dateRadio;
        private System.Windows.Forms.RadioButton _filenameRadio;

    }
}
