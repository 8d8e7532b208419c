namespace LanriNia.Communicator.Grammar.Dialogs
{
    partial class DutchVerbCommandDialog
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
            this._infinitiveRadioBtn = new System.Windows.Forms.RadioButton();
            this._perfectParticipleRadioBtn = new System.Windows.Forms.RadioButton();
            this._present1personSingularRadioBtn = new System.Windows.Forms.RadioButton();
            this._present2personSingularRadioBtn = new System.Windows.Forms.RadioButton();
            this._present3personSingularRadioBtn = new System.Windows.Forms.RadioButton();
            this._present13personPluralRadioBtn = new System.Windows.Forms.RadioButton();
            this._preterite13personSingularRadioBtn = new System.Windows.Forms.RadioButton();
            this._preterite13personPluralRadioBtn = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(554, 301);
            // 
            // _okButton
            // 
            this._okButton.Location = new System.Drawing.Point(471, 301);
            // 
            // label1
            // 
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(12, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(201, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Werkwoordsvorm selecteren:";
            // 
            // _infinitiveRadioBtn
            // 
            this._infinitiveRadioBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._infinitiveRadioBtn.Location = new System.Drawing.Point(13, 58);
            this._infinitiveRadioBtn.Name = "_infinitiveRadioBtn";
            this._infinitiveRadioBtn.Size = new System.Drawing.Size(112, 49);
            this._infinitiveRadioBtn.TabIndex = 18;
            this._infinitiveRadioBtn.TabStop = true;
            this._infinitiveRadioBtn.Text = "Infinitief\r\n(zoals \"zijn\")";
            this._infinitiveRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _perfectParticipleRadioBtn
            // 
            this._perfectParticipleRadioBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._perfectParticipleRadioBtn.Location = new System.Drawing.Point(13, 113);
            this._perfectParticipleRadioBtn.Name = "_perfectParticipleRadioBtn";
            this._perfectParticipleRadioBtn.Size = new System.Drawing.Size(112, 43);
            this._perfectParticipleRadioBtn.TabIndex = 19;
            this._perfectParticipleRadioBtn.TabStop = true;
            this._perfectParticipleRadioBtn.Text = "Voltooid deelwoord\r\n(zoals \"geweest\")";
            this._perfectParticipleRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _present1personSingularRadioBtn
            // 
            this._present1personSingularRadioBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._present1personSingularRadioBtn.Location = new System.Drawing.Point(142, 58);
            this._present1personSingularRadioBtn.Name = "_present1personSingularRadioBtn";
            this._present1personSingularRadioBtn.Size = new System.Drawing.Size(242, 49);
            this._present1personSingularRadioBtn.TabIndex = 20;
            this._present1personSingularRadioBtn.TabStop = true;
            this._present1personSingularRadioBtn.Text = "Tegenwoordige tijd 1e persoon enkelvoud\r\n(zoals \"ben\")";
            this._present1personSingularRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _present2personSingularRadioBtn
            // 
            this._present2personSingularRadioBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._present2personSingularRadioBtn.Location = new System.Drawing.Point(142, 110);
            this._present2personSingularRadioBtn.Name = "_present2personSingularRadioBtn";
            this._present2personSingularRadioBtn.Size = new System.Drawing.Size(242, 49);
            this._present2personSingularRadioBtn.TabIndex = 21;
            this._present2personSingularRadioBtn.TabStop = true;
            this._present2personSingularRadioBtn.Text = "Tegenwoordige tijd 2e persoon enkelvoud\r\n(zoals \"bent\")";
            this._present2personSingularRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _present3personSingularRadioBtn
            // 
            this._present3personSingularRadioBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._present3personSingularRadioBtn.Location = new System.Drawing.Point(142, 162);
            this._present3personSingularRadioBtn.Name = "_present3personSingularRadioBtn";
            this._present3personSingularRadioBtn.Size = new System.Drawing.Size(242, 49);
            this._present3personSingularRadioBtn.TabIndex = 22;
            this._present3personSingularRadioBtn.TabStop = true;
            this._present3personSingularRadioBtn.Text = "Tegenwoordige tijd 3e persoon enkelvoud\r\n(zoals \"is\")";
            this._present3personSingularRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _present13personPluralRadioBtn
            // 
            this._present13personPluralRadioBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._present13personPluralRadioBtn.Location = new System.Drawing.Point(142, 212);
            this._present13personPluralRadioBtn.Name = "_present13personPluralRadioBtn";
            this._present13personPluralRadioBtn.Size = new System.Drawing.Size(242, 49);
            this._present13personPluralRadioBtn.TabIndex = 23;
            this._present13personPluralRadioBtn.TabStop = true;
            this._present13personPluralRadioBtn.Text = "Tegenwoordige tijd 1-3e persoon meervoud\r\n(zoals \"zijn\")";
            this._present13personPluralRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _preterite13personSingularRadioBtn
            // 
            this._preterite13personSingularRadioBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._preterite13personSingularRadioBtn.Location = new System.Drawing.Point(394, 58);
            this._preterite13personSingularRadioBtn.Name = "_preterite13personSingularRadioBtn";
            this._preterite13personSingularRadioBtn.Size = new System.Drawing.Size(242, 49);
            this._preterite13personSingularRadioBtn.TabIndex = 24;
            this._preterite13personSingularRadioBtn.TabStop = true;
            this._preterite13personSingularRadioBtn.Text = "Verleden tijd 1-3e persoon enkelvoud\r\n(zoals \"was\")";
            this._preterite13personSingularRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _preterite13personPluralRadioBtn
            // 
            this._preterite13personPluralRadioBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._preterite13personPluralRadioBtn.Location = new System.Drawing.Point(394, 110);
            this._preterite13personPluralRadioBtn.Name = "_preterite13personPluralRadioBtn";
            this._preterite13personPluralRadioBtn.Size = new System.Drawing.Size(242, 49);
            this._preterite13personPluralRadioBtn.TabIndex = 25;
            this._preterite13personPluralRadioBtn.TabStop = true;
            this._preterite13personPluralRadioBtn.Text = "Verleden tijd 1-3e persoon meervoud\r\n(zoals \"waren\")\r\n\r\n";
            this._preterite13personPluralRadioBtn.UseVisualStyleBackColor = true;
            // 
            // DutchVerbCommandDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(644, 339);
            this.Controls.Add(this._infinitiveRadioBtn);
            this.Controls.Add(this._perfectParticipleRadioBtn);
            this.Controls.Add(this._present1personSingularRadioBtn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._present2personSingularRadioBtn);
            this.Controls.Add(this._present13personPluralRadioBtn);
            this.Controls.Add(this._present3personSingularRadioBtn);
            this.Controls.Add(this._preterite13personSingularRadioBtn);
            this.Controls.Add(this._preterite13personPluralRadioBtn);
            this.Name = "DutchVerbCommandDialog";
            this.Controls.SetChildIndex(this._preterite13personPluralRadioBtn, 0);
            this.Controls.SetChildIndex(this._preterite13personSingularRadioBtn, 0);
            this.Controls.SetChildIndex(this._present3personSingularRadioBtn, 0);
            this.Controls.SetChildIndex(this._present13personPluralRadioBtn, 0);
            this.Controls.SetChildIndex(this._present2personSingularRadioBtn, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._present1personSingularRadioBtn, 0);
            this.Controls.SetChildIndex(this._perfectParticipleRadioBtn, 0);
            this.Controls.SetChildIndex(this._infinitiveRadioBtn, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton _infinitiveRadioBtn;
        private System.Windows.Forms.RadioButton _perfectParticipleRadioBtn;
        private System.Windows.Forms.RadioButton _present1personSingularRadioBtn;
        private System.Windows.Forms.RadioButton _present2personSingularRadioBtn;
        private System.Windows.Forms.RadioButton _present3personSingularRadioBtn;
        private System.Windows.Forms.RadioButton _present13personPluralRadioBtn;
        private System.Windows.Forms.RadioButton _preterite13personSingularRadioBtn;
        private System.Windows.Forms.RadioButton _preterite13personPluralRadioBtn;
    }
}
