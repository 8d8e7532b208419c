/*
 * A dialog built on CommandDialog that lets the user pick one of four Norwegian verb forms with
 * radio buttons and reports the choice as an integer code from ConstantsList. InitializeComponent
 * builds the label and buttons and moves the inherited OK and Cancel buttons, and ConjugateForm
 * maps between the checked button and the code.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.Grammar.Dialogs
{
    public class NorwegianVerbCommandDialog : CommandDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton _infinitiveRadioBtn;
        private System.Windows.Forms.RadioButton _presentRadioBtn;
        private System.Windows.Forms.RadioButton _preteriteRadioBtn;
        private System.Windows.Forms.RadioButton _perfectParticipleRadioBtn;

        public NorwegianVerbCommandDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The getter tests the buttons in order and falls through to the perfect participle, so it
        /// returns that code whenever none of the first three is checked, including before any
        /// button is checked. The setter likewise sends any unmatched value to the perfect
        /// participle button.
        /// </summary>
        public int ConjugateForm
        {
            get
            {
                if (_infinitiveRadioBtn.Checked)
                    return ConstantsList.SCANDINAVIA_INFINITE;
                else if (_presentRadioBtn.Checked)
                    return ConstantsList.SCANDINAVIA_PRESENT;
                else if (_preteriteRadioBtn.Checked)
                    return ConstantsList.SCANDINAVIA_PRETERITE;
                else
                    return ConstantsList.SCANDINAVIA_PERFECT_PARTICIPLE;
            }
            set
            {
                if (value == ConstantsList.SCANDINAVIA_INFINITE)
                    _infinitiveRadioBtn.Checked = true;
                else if (value == ConstantsList.SCANDINAVIA_PRESENT)
                    _presentRadioBtn.Checked = true;
                else if (value == ConstantsList.SCANDINAVIA_PRETERITE)
                    _preteriteRadioBtn.Checked = true;
                else
                    _perfectParticipleRadioBtn.Checked = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each SetChildIndex(…, 0) call moves a control to the front, so the last call
        /// (_cancelButton) ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this._infinitiveRadioBtn = new System.Windows.Forms.RadioButton();
            this._presentRadioBtn = new System.Windows.Forms.RadioButton();
            this._preteriteRadioBtn = new System.Windows.Forms.RadioButton();
            this._perfectParticipleRadioBtn = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(188, 205);
            // 
            // _okButton
            // 
            this._okButton.Location = new System.Drawing.Point(105, 205);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(235, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Velg verbform:";
            // 
            // _infinitiveRadioBtn
            // 
            this._infinitiveRadioBtn.Location = new System.Drawing.Point(16, 53);
            this._infinitiveRadioBtn.Name = "_infinitiveRadioBtn";
            this._infinitiveRadioBtn.Size = new System.Drawing.Size(232, 17);
            this._infinitiveRadioBtn.TabIndex = 18;
            this._infinitiveRadioBtn.TabStop = true;
            this._infinitiveRadioBtn.Text = "Infinitiv (f.eks. \"skrive\")";
            this._infinitiveRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _presentRadioBtn
            // 
            this._presentRadioBtn.Location = new System.Drawing.Point(16, 87);
            this._presentRadioBtn.Name = "_presentRadioBtn";
            this._presentRadioBtn.Size = new System.Drawing.Size(232, 17);
            this._presentRadioBtn.TabIndex = 19;
            this._presentRadioBtn.TabStop = true;
            this._presentRadioBtn.Text = "Presens (f.eks. \"skriver\")";
            this._presentRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _preteriteRadioBtn
            // 
            this._preteriteRadioBtn.Location = new System.Drawing.Point(16, 123);
            this._preteriteRadioBtn.Name = "_preteriteRadioBtn";
            this._preteriteRadioBtn.Size = new System.Drawing.Size(232, 17);
            this._preteriteRadioBtn.TabIndex = 20;
            this._preteriteRadioBtn.TabStop = true;
            this._preteriteRadioBtn.Text = "Preteritum (f.eks. \"skrev\")";
            this._preteriteRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _perfectParticipleRadioBtn
            // 
            this._perfectParticipleRadioBtn.Location = new System.Drawing.Point(16, 156);
            this._perfectParticipleRadioBtn.Name = "_perfectParticipleRadioBtn";
            this._perfectParticipleRadioBtn.Size = new System.Drawing.Size(232, 17);
            this._perfectParticipleRadioBtn.TabIndex = 21;
            this._perfectParticipleRadioBtn.TabStop = true;
            this._perfectParticipleRadioBtn.Text = "Perfektum partisipp (f.eks. \"skrevet\")";
            this._perfectParticipleRadioBtn.UseVisualStyleBackColor = true;
            // 
            // NorwegianVerbCommandDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(278, 243);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._presentRadioBtn);
            this.Controls.Add(this._preteriteRadioBtn);
            this.Controls.Add(this._infinitiveRadioBtn);
            this.Controls.Add(this._perfectParticipleRadioBtn);
            this.Name = "NorwegianVerbCommandDialog";
            this.Controls.SetChildIndex(this._perfectParticipleRadioBtn, 0);
            this.Controls.SetChildIndex(this._infinitiveRadioBtn, 0);
            this.Controls.SetChildIndex(this._preteriteRadioBtn, 0);
            this.Controls.SetChildIndex(this._presentRadioBtn, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);
        }
    }
}
