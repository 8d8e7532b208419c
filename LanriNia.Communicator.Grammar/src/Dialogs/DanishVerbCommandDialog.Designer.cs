namespace LanriNia.Communicator.Grammar.Dialogs
{
    partial class DanishVerbCommandDialog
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
            this.label1 = new System.Windows.Forms.Label();
            this._presentRadioBtn = new System.Windows.Forms.RadioButton();
            this._preteriteRadioBtn = new System.Windows.Forms.RadioButton();
            this._infinitiveRadioBtn = new System.Windows.Forms.RadioButton();
            this._perfectParticipleRadioBtn = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(166, 205);
            // 
            // _okButton
            // 
            this._okButton.Location = new System.Drawing.Point(83, 205);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(22, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(219, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "Vælg udsagnsordenes form:";
            // 
            // _presentRadioBtn
            // 
            this._presentRadioBtn.Location = new System.Drawing.Point(25, 89);
            this._presentRadioBtn.Name = "_presentRadioBtn";
            this._presentRadioBtn.Size = new System.Drawing.Size(216, 17);
            this._presentRadioBtn.TabIndex = 24;
            this._presentRadioBtn.TabStop = true;
            this._presentRadioBtn.Text = "Præsens (f.eks \"er\")";
            this._presentRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _preteriteRadioBtn
            // 
            this._preteriteRadioBtn.Location = new System.Drawing.Point(25, 125);
            this._preteriteRadioBtn.Name = "_preteriteRadioBtn";
            this._preteriteRadioBtn.Size = new System.Drawing.Size(216, 17);
            this._preteriteRadioBtn.TabIndex = 25;
            this._preteriteRadioBtn.TabStop = true;
            this._preteriteRadioBtn.Text = "Præteritum (f.eks. \"var\")";
            this._preteriteRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _infinitiveRadioBtn
            // 
            this._infinitiveRadioBtn.Location = new System.Drawing.Point(25, 55);
            this._infinitiveRadioBtn.Name = "_infinitiveRadioBtn";
            this._infinitiveRadioBtn.Size = new System.Drawing.Size(216, 17);
            this._infinitiveRadioBtn.TabIndex = 23;
            this._infinitiveRadioBtn.TabStop = true;
            this._infinitiveRadioBtn.Text = "Navnemåde (f.eks \"være\")";
            this._infinitiveRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _perfectParticipleRadioBtn
            // 
            this._perfectParticipleRadioBtn.Location = new System.Drawing.Point(25, 158);
            this._perfectParticipleRadioBtn.Name = "_perfectParticipleRadioBtn";
            this._perfectParticipleRadioBtn.Size = new System.Drawing.Size(216, 17);
            this._perfectParticipleRadioBtn.TabIndex = 26;
            this._perfectParticipleRadioBtn.TabStop = true;
            this._perfectParticipleRadioBtn.Text = "Kort tillægsform (f.eks \"været\")";
            this._perfectParticipleRadioBtn.UseVisualStyleBackColor = true;
            // 
            // DanishVerbCommandDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(256, 243);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._presentRadioBtn);
            this.Controls.Add(this._preteriteRadioBtn);
            this.Controls.Add(this._infinitiveRadioBtn);
            this.Controls.Add(this._perfectParticipleRadioBtn);
            this.Name = "DanishVerbCommandDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._perfectParticipleRadioBtn, 0);
            this.Controls.SetChildIndex(this._infinitiveRadioBtn, 0);
            this.Controls.SetChildIndex(this._preteriteRadioBtn, 0);
            this.Controls.SetChildIndex(this._presentRadioBtn, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton _presentRadioBtn;
        private System.Windows.Forms.RadioButton _preteriteRadioBtn;
        private System.Windows.Forms.RadioButton _infinitiveRadioBtn;
        private System.Windows.Forms.RadioButton _perfectParticipleRadioBtn;
    }
}
