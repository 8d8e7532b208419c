/*
 * Shows five radio buttons for choosing an English verb form and converts between the checked
 * button and an integer code from ConstantsList through the ConjugateForm property. The
 * constructor builds the controls. After that, callers can preset a form with the setter and read
 * the user's choice with the getter. All buttons share one parent, so checking one clears the
 * others, and each code maps to exactly one checked button.
 */
namespace LanriNia.Communicator.Grammar.Dialogs
{
    using System.ComponentModel;
    using System.Windows.Forms;

    using LanriNia.Communicator.PluginUtilities;

    /// <summary>
    /// The english verb command dialog.
    /// </summary>
    public class EnglishVerbCommandDialog : CommandDialog
    {
        private IContainer components = null;
        private RadioButton _simplePresentRadioBtn;
        private RadioButton _pastParticipleRadioBtn;
        private RadioButton _simplePastRadioBtn;
        private RadioButton _presentParticipleRadioBtn;
        private RadioButton _thirdPersonSingulareRadioBtn;
        private Label label1;

        /// <summary>
        /// Initializes a new instance of the <see cref="EnglishVerbCommandDialog"/> class.
        /// </summary>
        public EnglishVerbCommandDialog()
        {
            // Creates and places every radio button. This must run before ConjugateForm is read or
            // set, because the button fields stay null until it does.
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the conjugate form.
        /// </summary>
        public int ConjugateForm
        {
            get
            {
                // Buttons are tested in a fixed order and the first checked one decides the
                // result. When none of these four is checked, even when no button at all is
                // checked, the getter falls through to third person singular.
                if (_simplePresentRadioBtn.Checked)
                    return ConstantsList.ENGLISH_SIMPLE_PRESENT;
                if (_simplePastRadioBtn.Checked)
                    return ConstantsList.ENGLISH_SIMPLE_PAST;
                if (_pastParticipleRadioBtn.Checked)
                    return ConstantsList.ENGLISH_PAST_PARTICIPLE;
                if (_presentParticipleRadioBtn.Checked)
                    return ConstantsList.ENGLISH_PRESENT_PARTICIPLE;
                return ConstantsList.ENGLISH_THIRD_PERSON_SINGULAR;
            }
            set
            {
                // A value that matches no known constant checks the third person singular button.
                // For example, setting -1 and reading the property back returns
                // ENGLISH_THIRD_PERSON_SINGULAR, not -1.
                if (value == ConstantsList.ENGLISH_SIMPLE_PRESENT)
                    _simplePresentRadioBtn.Checked = true;
                else if (value == ConstantsList.ENGLISH_SIMPLE_PAST)
                    _simplePastRadioBtn.Checked = true;
                else if (value == ConstantsList.ENGLISH_PAST_PARTICIPLE)
                    _pastParticipleRadioBtn.Checked = true;
                else if (value == ConstantsList.ENGLISH_PRESENT_PARTICIPLE)
                    _presentParticipleRadioBtn.Checked = true;
                else
                    _thirdPersonSingulareRadioBtn.Checked = true;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// True if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only managed cleanup, signalled by disposing being true, releases the component
            // container; base disposal always runs afterwards.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this._simplePresentRadioBtn = new System.Windows.Forms.RadioButton();
            this._pastParticipleRadioBtn = new System.Windows.Forms.RadioButton();
            this._simplePastRadioBtn = new System.Windows.Forms.RadioButton();
            this._presentParticipleRadioBtn = new System.Windows.Forms.RadioButton();
            this._thirdPersonSingulareRadioBtn = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(202, 219);
            // 
            // _okButton
            // 
            this._okButton.Location = new System.Drawing.Point(119, 219);
            // 
            // _simplePresentRadioBtn
            // 
            this._simplePresentRadioBtn.Location = new System.Drawing.Point(25, 45);
            this._simplePresentRadioBtn.Name = "_simplePresentRadioBtn";
            this._simplePresentRadioBtn.Size = new System.Drawing.Size(252, 17);
            this._simplePresentRadioBtn.TabIndex = 17;
            this._simplePresentRadioBtn.TabStop = true;
            this._simplePresentRadioBtn.Text = "Simple Present (e.g.  \"write\")";
            this._simplePresentRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _pastParticipleRadioBtn
            // 
            this._pastParticipleRadioBtn.Location = new System.Drawing.Point(25, 107);
            this._pastParticipleRadioBtn.Name = "_pastParticipleRadioBtn";
            this._pastParticipleRadioBtn.Size = new System.Drawing.Size(252, 17);
            this._pastParticipleRadioBtn.TabIndex = 18;
            this._pastParticipleRadioBtn.TabStop = true;
            this._pastParticipleRadioBtn.Text = "Past Participle (e.g.  \"written\")";
            this._pastParticipleRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _simplePastRadioBtn
            // 
            this._simplePastRadioBtn.Location = new System.Drawing.Point(25, 76);
            this._simplePastRadioBtn.Name = "_simplePastRadioBtn";
            this._simplePastRadioBtn.Size = new System.Drawing.Size(252, 17);
            this._simplePastRadioBtn.TabIndex = 19;
            this._simplePastRadioBtn.TabStop = true;
            this._simplePastRadioBtn.Text = "Simple Past (e.g.  \"wrote\")";
            this._simplePastRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _presentParticipleRadioBtn
            // 
            this._presentParticipleRadioBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._presentParticipleRadioBtn.Location = new System.Drawing.Point(25, 138);
            this._presentParticipleRadioBtn.Name = "_presentParticipleRadioBtn";
            this._presentParticipleRadioBtn.Size = new System.Drawing.Size(252, 17);
            this._presentParticipleRadioBtn.TabIndex = 20;
            this._presentParticipleRadioBtn.TabStop = true;
            this._presentParticipleRadioBtn.Text = "Present Participle (e.g.  \"writing\")";
            this._presentParticipleRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _thirdPersonSingulareRadioBtn
            // 
            this._thirdPersonSingulareRadioBtn.Location = new System.Drawing.Point(25, 169);
            this._thirdPersonSingulareRadioBtn.Name = "_thirdPersonSingulareRadioBtn";
            this._thirdPersonSingulareRadioBtn.Size = new System.Drawing.Size(252, 17);
            this._thirdPersonSingulareRadioBtn.TabIndex = 21;
            this._thirdPersonSingulareRadioBtn.TabStop = true;
            this._thirdPersonSingulareRadioBtn.Text = "Third Person Singular (e.g.  \"writes\")";
            this._thirdPersonSingulareRadioBtn.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(22, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(255, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "Select verb form:";
            // 
            // EnglishVerbCommandDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(292, 257);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._thirdPersonSingulareRadioBtn);
            this.Controls.Add(this._presentParticipleRadioBtn);
            this.Controls.Add(this._simplePastRadioBtn);
            this.Controls.Add(this._pastParticipleRadioBtn);
            this.Controls.Add(this._simplePresentRadioBtn);
            this.Name = "EnglishVerbCommandDialog";
            this.Controls.SetChildIndex(this._simplePresentRadioBtn, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._pastParticipleRadioBtn, 0);
            this.Controls.SetChildIndex(this._simplePastRadioBtn, 0);
            this.Controls.SetChildIndex(this._presentParticipleRadioBtn, 0);
            this.Controls.SetChildIndex(this._thirdPersonSingulareRadioBtn, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
