/*
 * Shows fourteen radio buttons for choosing a German verb form and converts between the checked
 * button and an integer code from ConstantsList through the ConjugateForm property. The buttons
 * are laid out in three columns: infinitive and participle on the left, present-tense persons in
 * the middle, and preterite persons on the right. The constructor must build them before the
 * property is used. All buttons share one parent, so checking one clears the rest, and the getter
 * reports whichever button is checked.
 */
namespace LanriNia.Communicator.Grammar.Dialogs
{
    using System.ComponentModel;
    using System.Windows.Forms;

    using LanriNia.Communicator.PluginUtilities;

    /// <summary>
    /// The german verb command dialog.
    /// </summary>
    public class GermanVerbCommandDialog : CommandDialog
    {
        /// <summary>
        /// Holds components released by Dispose. It starts null, and Dispose skips it while it is
        /// null.
        /// </summary>
        private IContainer components = null;
        private Label label1;
        private RadioButton _infinitiveRadioBtn;
        private RadioButton _perfectParticipleRadioBtn;
        private RadioButton _present1personSingulareRadioBtn;
        private RadioButton _present2personSingulareRadioBtn;
        private RadioButton _present3personSingulareRadioBtn;
        private RadioButton _present1personPluralRadioBtn;
        private RadioButton _present2personPluralRadioBtn;
        private RadioButton _present3personPluralRadioBtn;
        private RadioButton _preterite1PersonSingularRadionBtn;
        private RadioButton _preterite2PersonSingularRadioBtn;
        private RadioButton _preterite3PersonSingularRadioBtn;
        private RadioButton _preterite3PersonPluralRadioBtn;
        private RadioButton _preterite2PersonPluralRadioBtn;
        private RadioButton _preterite1PersonPluralRadioBtn;

        /// <summary>
        /// Initializes a new instance of the <see cref="GermanVerbCommandDialog"/> class.
        /// </summary>
        public GermanVerbCommandDialog()
        {
            // Builds and positions all fourteen buttons. Until this runs, every button field is
            // null and ConjugateForm would fail on its first access.
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the conjugate form.
        /// </summary>
        public int ConjugateForm
        {
            get
            {
                // The getter tests buttons in this order and returns the code of the first checked
                // one. Because the buttons are mutually exclusive, the order only matters when
                // none is checked.
                if (_infinitiveRadioBtn.Checked)
                    return ConstantsList.GERMAN_INFINITIVE;
                if (_perfectParticipleRadioBtn.Checked)
                    return ConstantsList.GERMAN_PERFECT_PARTICIPLE;
                if (_present1personSingulareRadioBtn.Checked)
                    return ConstantsList.GERMAN_PRESENT1PS;
                if (_present2personSingulareRadioBtn.Checked)
                    return ConstantsList.GERMAN_PRESENT2PS;
                if (_present3personSingulareRadioBtn.Checked)
                    return ConstantsList.GERMAN_PRESENT3PS;
                if (_present1personPluralRadioBtn.Checked)
                    return ConstantsList.GERMAN_PRESENT1PP;
                if (_present2personPluralRadioBtn.Checked)
                    return ConstantsList.GERMAN_PRESENT2PP;
                if (_present3personPluralRadioBtn.Checked)
                    return ConstantsList.GERMAN_PRESENT3PP;
                if (_preterite1PersonSingularRadionBtn.Checked)
                    return ConstantsList.GERMAN_PRETERITE1PS;
                if (_preterite2PersonSingularRadioBtn.Checked)
                    return ConstantsList.GERMAN_PRETERITE2PS;
                if (_preterite3PersonSingularRadioBtn.Checked)
                    return ConstantsList.GERMAN_PRETERITE3PS;
                // Only the first two preterite plural buttons are tested here. Anything left over,
                // including the case where no button is checked, returns GERMAN_PRETERITE3PP.
                if (_preterite1PersonPluralRadioBtn.Checked)
                    return ConstantsList.GERMAN_PRETERITE1PP;
                if (_preterite2PersonPluralRadioBtn.Checked)
                    return ConstantsList.GERMAN_PRETERITE2PP;
                return ConstantsList.GERMAN_PRETERITE3PP;
            }
            set
            {
                // Each known constant checks its matching button. Any other value lands in the
                // final else and checks the third person plural preterite button, so setting an
                // unknown code such as 99 reads back as GERMAN_PRETERITE3PP.
                if (value == ConstantsList.GERMAN_INFINITIVE)
                    _infinitiveRadioBtn.Checked = true;
                else if (value == ConstantsList.GERMAN_PERFECT_PARTICIPLE)
                    _perfectParticipleRadioBtn.Checked = true;
                else if (value == ConstantsList.GERMAN_PRESENT1PS)
                    _present1personSingulareRadioBtn.Checked = true;
                else if (value == ConstantsList.GERMAN_PRESENT2PS)
                    _present2personSingulareRadioBtn.Checked = true;
                else if (value == ConstantsList.GERMAN_PRESENT3PS)
                    _present3personSingulareRadioBtn.Checked = true;
                else if (value == ConstantsList.GERMAN_PRESENT1PP)
                    _present1personPluralRadioBtn.Checked = true;
                else if (value == ConstantsList.GERMAN_PRESENT2PP)
                    _present2personPluralRadioBtn.Checked = true;
                else if (value == ConstantsList.GERMAN_PRESENT3PP)
                    _present3personPluralRadioBtn.Checked = true;
                else if (value == ConstantsList.GERMAN_PRETERITE1PS)
                    _preterite1PersonSingularRadionBtn.Checked = true;
                else if (value == ConstantsList.GERMAN_PRETERITE2PS)
                    _preterite2PersonSingularRadioBtn.Checked = true;
                else if (value == ConstantsList.GERMAN_PRETERITE3PS)
                    _preterite3PersonSingularRadioBtn.Checked = true;
                else if (value == ConstantsList.GERMAN_PRETERITE1PP)
                    _preterite1PersonPluralRadioBtn.Checked = true;
                else if (value == ConstantsList.GERMAN_PRETERITE2PP)
                    _preterite2PersonPluralRadioBtn.Checked = true;
                else             
                    _preterite3PersonPluralRadioBtn.Checked = true;             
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
            // The component container is disposed only during managed cleanup and only when it
            // exists; the base class then finishes disposal in both cases.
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
            this.label1 = new System.Windows.Forms.Label();
            this._infinitiveRadioBtn = new System.Windows.Forms.RadioButton();
            this._perfectParticipleRadioBtn = new System.Windows.Forms.RadioButton();
            this._present1personSingulareRadioBtn = new System.Windows.Forms.RadioButton();
            this._present2personSingulareRadioBtn = new System.Windows.Forms.RadioButton();
            this._present3personSingulareRadioBtn = new System.Windows.Forms.RadioButton();
            this._present1personPluralRadioBtn = new System.Windows.Forms.RadioButton();
            this._present2personPluralRadioBtn = new System.Windows.Forms.RadioButton();
            this._present3personPluralRadioBtn = new System.Windows.Forms.RadioButton();
            this._preterite1PersonSingularRadionBtn = new System.Windows.Forms.RadioButton();
            this._preterite2PersonSingularRadioBtn = new System.Windows.Forms.RadioButton();
            this._preterite3PersonSingularRadioBtn = new System.Windows.Forms.RadioButton();
            this._preterite3PersonPluralRadioBtn = new System.Windows.Forms.RadioButton();
            this._preterite2PersonPluralRadioBtn = new System.Windows.Forms.RadioButton();
            this._preterite1PersonPluralRadioBtn = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(492, 316);
            // 
            // _okButton
            // 
            this._okButton.Location = new System.Drawing.Point(409, 316);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(238, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Verb-Form auswählen:";
            // 
            // _infinitiveRadioBtn
            // 
            this._infinitiveRadioBtn.Location = new System.Drawing.Point(16, 50);
            this._infinitiveRadioBtn.Name = "_infinitiveRadioBtn";
            this._infinitiveRadioBtn.Size = new System.Drawing.Size(137, 42);
            this._infinitiveRadioBtn.TabIndex = 18;
            this._infinitiveRadioBtn.TabStop = true;
            this._infinitiveRadioBtn.Text = "Infinitiv\r\n(z. B. \"sein\")";
            this._infinitiveRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _perfectParticipleRadioBtn
            // 
            this._perfectParticipleRadioBtn.Location = new System.Drawing.Point(16, 89);
            this._perfectParticipleRadioBtn.Name = "_perfectParticipleRadioBtn";
            this._perfectParticipleRadioBtn.Size = new System.Drawing.Size(137, 42);
            this._perfectParticipleRadioBtn.TabIndex = 19;
            this._perfectParticipleRadioBtn.TabStop = true;
            this._perfectParticipleRadioBtn.Text = "Partizip II\r\n(z. B. \"gewesen\")";
            this._perfectParticipleRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _present1personSingulareRadioBtn
            // 
            this._present1personSingulareRadioBtn.Location = new System.Drawing.Point(159, 50);
            this._present1personSingulareRadioBtn.Name = "_present1personSingulareRadioBtn";
            this._present1personSingulareRadioBtn.Size = new System.Drawing.Size(188, 42);
            this._present1personSingulareRadioBtn.TabIndex = 20;
            this._present1personSingulareRadioBtn.TabStop = true;
            this._present1personSingulareRadioBtn.Text = "Gegenwart 1. Person Singular\r\n(z. B. \"bin\")";
            this._present1personSingulareRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _present2personSingulareRadioBtn
            // 
            this._present2personSingulareRadioBtn.Location = new System.Drawing.Point(159, 89);
            this._present2personSingulareRadioBtn.Name = "_present2personSingulareRadioBtn";
            this._present2personSingulareRadioBtn.Size = new System.Drawing.Size(188, 42);
            this._present2personSingulareRadioBtn.TabIndex = 21;
            this._present2personSingulareRadioBtn.TabStop = true;
            this._present2personSingulareRadioBtn.Text = "Gegenwart 2. Person Singular\r\n(z. B. \"bist\")";
            this._present2personSingulareRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _present3personSingulareRadioBtn
            // 
            this._present3personSingulareRadioBtn.Location = new System.Drawing.Point(159, 125);
            this._present3personSingulareRadioBtn.Name = "_present3personSingulareRadioBtn";
            this._present3personSingulareRadioBtn.Size = new System.Drawing.Size(188, 42);
            this._present3personSingulareRadioBtn.TabIndex = 22;
            this._present3personSingulareRadioBtn.TabStop = true;
            this._present3personSingulareRadioBtn.Text = "Gegenwart 3. Person Singular\r\n(z. B. \"ist\")";
            this._present3personSingulareRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _present1personPluralRadioBtn
            // 
            this._present1personPluralRadioBtn.Location = new System.Drawing.Point(159, 175);
            this._present1personPluralRadioBtn.Name = "_present1personPluralRadioBtn";
            this._present1personPluralRadioBtn.Size = new System.Drawing.Size(188, 42);
            this._present1personPluralRadioBtn.TabIndex = 23;
            this._present1personPluralRadioBtn.TabStop = true;
            this._present1personPluralRadioBtn.Text = "Gegenwart 1. Person Plural\r\n(z. B. \"sind\")";
            this._present1personPluralRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _present2personPluralRadioBtn
            // 
            this._present2personPluralRadioBtn.Location = new System.Drawing.Point(159, 211);
            this._present2personPluralRadioBtn.Name = "_present2personPluralRadioBtn";
            this._present2personPluralRadioBtn.Size = new System.Drawing.Size(188, 42);
            this._present2personPluralRadioBtn.TabIndex = 24;
            this._present2personPluralRadioBtn.TabStop = true;
            this._present2personPluralRadioBtn.Text = "Gegenwart 2. Person Plural\r\n(z. B. \"seid\")";
            this._present2personPluralRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _present3personPluralRadioBtn
            // 
            this._present3personPluralRadioBtn.Location = new System.Drawing.Point(159, 247);
            this._present3personPluralRadioBtn.Name = "_present3personPluralRadioBtn";
            this._present3personPluralRadioBtn.Size = new System.Drawing.Size(188, 42);
            this._present3personPluralRadioBtn.TabIndex = 25;
            this._present3personPluralRadioBtn.TabStop = true;
            this._present3personPluralRadioBtn.Text = "Gegenwart 3. Person Plural\r\n(z. B. \"sind\")";
            this._present3personPluralRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _preterite1PersonSingularRadionBtn
            // 
            this._preterite1PersonSingularRadionBtn.Location = new System.Drawing.Point(361, 50);
            this._preterite1PersonSingularRadionBtn.Name = "_preterite1PersonSingularRadionBtn";
            this._preterite1PersonSingularRadionBtn.Size = new System.Drawing.Size(212, 42);
            this._preterite1PersonSingularRadionBtn.TabIndex = 26;
            this._preterite1PersonSingularRadionBtn.TabStop = true;
            this._preterite1PersonSingularRadionBtn.Text = "Vergangenheit 1. Person Singular\r\n(z. B. \"war\")";
            this._preterite1PersonSingularRadionBtn.UseVisualStyleBackColor = true;
            // 
            // _preterite2PersonSingularRadioBtn
            // 
            this._preterite2PersonSingularRadioBtn.Location = new System.Drawing.Point(361, 89);
            this._preterite2PersonSingularRadioBtn.Name = "_preterite2PersonSingularRadioBtn";
            this._preterite2PersonSingularRadioBtn.Size = new System.Drawing.Size(212, 42);
            this._preterite2PersonSingularRadioBtn.TabIndex = 27;
            this._preterite2PersonSingularRadioBtn.TabStop = true;
            this._preterite2PersonSingularRadioBtn.Text = "Vergangenheit 2. Person Singular\r\n(z. B. \"warst\")";
            this._preterite2PersonSingularRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _preterite3PersonSingularRadioBtn
            // 
            this._preterite3PersonSingularRadioBtn.Location = new System.Drawing.Point(361, 125);
            this._preterite3PersonSingularRadioBtn.Name = "_preterite3PersonSingularRadioBtn";
            this._preterite3PersonSingularRadioBtn.Size = new System.Drawing.Size(212, 42);
            this._preterite3PersonSingularRadioBtn.TabIndex = 28;
            this._preterite3PersonSingularRadioBtn.TabStop = true;
            this._preterite3PersonSingularRadioBtn.Text = "Vergangenheit 3. Person Singular\r\n(z. B. \"war\")";
            this._preterite3PersonSingularRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _preterite3PersonPluralRadioBtn
            // 
            this._preterite3PersonPluralRadioBtn.Location = new System.Drawing.Point(361, 247);
            this._preterite3PersonPluralRadioBtn.Name = "_preterite3PersonPluralRadioBtn";
            this._preterite3PersonPluralRadioBtn.Size = new System.Drawing.Size(212, 42);
            this._preterite3PersonPluralRadioBtn.TabIndex = 31;
            this._preterite3PersonPluralRadioBtn.TabStop = true;
            this._preterite3PersonPluralRadioBtn.Text = "Vergangenheit 3. Person Plural\r\n(z. B. \"waren\")";
            this._preterite3PersonPluralRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _preterite2PersonPluralRadioBtn
            // 
            this._preterite2PersonPluralRadioBtn.Location = new System.Drawing.Point(361, 211);
            this._preterite2PersonPluralRadioBtn.Name = "_preterite2PersonPluralRadioBtn";
            this._preterite2PersonPluralRadioBtn.Size = new System.Drawing.Size(212, 42);
            this._preterite2PersonPluralRadioBtn.TabIndex = 30;
            this._preterite2PersonPluralRadioBtn.TabStop = true;
            this._preterite2PersonPluralRadioBtn.Text = "Vergangenheit 2. Person Plural\r\n(z. B. \"wart\")";
            this._preterite2PersonPluralRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _preterite1PersonPluralRadioBtn
            // 
            this._preterite1PersonPluralRadioBtn.Location = new System.Drawing.Point(361, 175);
            this._preterite1PersonPluralRadioBtn.Name = "_preterite1PersonPluralRadioBtn";
            this._preterite1PersonPluralRadioBtn.Size = new System.Drawing.Size(212, 42);
            this._preterite1PersonPluralRadioBtn.TabIndex = 29;
            this._preterite1PersonPluralRadioBtn.TabStop = true;
            this._preterite1PersonPluralRadioBtn.Text = "Vergangenheit 1. Person Plural\r\n(z. B. \"waren\")";
            this._preterite1PersonPluralRadioBtn.UseVisualStyleBackColor = true;
            // 
            // GermanVerbCommandDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(582, 354);
            this.Controls.Add(this._preterite3PersonPluralRadioBtn);
            this.Controls.Add(this._preterite2PersonPluralRadioBtn);
            this.Controls.Add(this._preterite1PersonPluralRadioBtn);
            this.Controls.Add(this._preterite3PersonSingularRadioBtn);
            this.Controls.Add(this._preterite2PersonSingularRadioBtn);
            this.Controls.Add(this._preterite1PersonSingularRadionBtn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._perfectParticipleRadioBtn);
            this.Controls.Add(this._infinitiveRadioBtn);
            this.Controls.Add(this._present1personSingulareRadioBtn);
            this.Controls.Add(this._present3personPluralRadioBtn);
            this.Controls.Add(this._present1personPluralRadioBtn);
            this.Controls.Add(this._present2personSingulareRadioBtn);
            this.Controls.Add(this._present2personPluralRadioBtn);
            this.Controls.Add(this._present3personSingulareRadioBtn);
            this.Name = "GermanVerbCommandDialog";
            this.Controls.SetChildIndex(this._present3personSingulareRadioBtn, 0);
            this.Controls.SetChildIndex(this._present2personPluralRadioBtn, 0);
            this.Controls.SetChildIndex(this._present2personSingulareRadioBtn, 0);
            this.Controls.SetChildIndex(this._present1personPluralRadioBtn, 0);
            this.Controls.SetChildIndex(this._present3personPluralRadioBtn, 0);
            this.Controls.SetChildIndex(this._present1personSingulareRadioBtn, 0);
            this.Controls.SetChildIndex(this._infinitiveRadioBtn, 0);
            this.Controls.SetChildIndex(this._perfectParticipleRadioBtn, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._preterite1PersonSingularRadionBtn, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._preterite2PersonSingularRadioBtn, 0);
            this.Controls.SetChildIndex(this._preterite3PersonSingularRadioBtn, 0);
            this.Controls.SetChildIndex(this._preterite1PersonPluralRadioBtn, 0);
            this.Controls.SetChildIndex(this._preterite2PersonPluralRadioBtn, 0);
            this.Controls.SetChildIndex(this._preterite3PersonPluralRadioBtn, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
