/*
 * A dialog built on CommandDialog that offers seven verb tenses as radio buttons, with texts and
 * positions loaded from resources, and exposes the choice as a VerbTense through Tense. The getter
 * and setter walk the same fixed order of buttons, from infinitive to present participle.
 */
using LanriNia.Communicator.PluginUtilities;

using VSCommunicatorLib;


namespace LanriNia.Communicator.Grammar.Dialogs
{
    public class SetTenseCommandDialog : CommandDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton _infiniteRadioBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton _presentRadioBtn;
        private System.Windows.Forms.RadioButton _pastRadioBtn;
        private System.Windows.Forms.RadioButton _perfectRadioBtn;
        private System.Windows.Forms.RadioButton _futureRadioBtn;
        private System.Windows.Forms.RadioButton _pastParticipleRadioBtn;
        private System.Windows.Forms.RadioButton _presentParticiple;

        public SetTenseCommandDialog()
        {
            InitializeComponent();
        }

        public VerbTense Tense
        {
            get
            {
                // Each test runs only if the ones before it failed, so PresentParticipleTense is
                // the result when its button is checked and also when no button is checked, as in
                // an untouched dialog.
                if (_infiniteRadioBtn.Checked) return VerbTense.InfiniteTense;
                else
                    if (_presentRadioBtn.Checked) return VerbTense.PresentTense;
                    else
                        if (_pastRadioBtn.Checked) return VerbTense.PastTense;
                        else
                            if (_perfectRadioBtn.Checked) return VerbTense.PerfectTense;
                            else
                                if (_futureRadioBtn.Checked) return VerbTense.FutureTense;
                                else
                                    if (_pastParticipleRadioBtn.Checked) return VerbTense.PastParticipleTense;
                                    else return VerbTense.PresentParticipleTense;
            }
            set
            {
                // Unlike the getter, this chain has no final catch-all: a value matching none of
                // the seven tenses checks no button and leaves the current selection as it was.
                // Setting one button unchecks the others in the same container.
                if (value == VerbTense.InfiniteTense) _infiniteRadioBtn.Checked = true;
                else
                    if (value == VerbTense.PresentTense) _presentRadioBtn.Checked = true;
                    else
                        if (value == VerbTense.PastTense) _pastRadioBtn.Checked = true;
                        else
                            if (value == VerbTense.PerfectTense) _perfectRadioBtn.Checked = true;
                            else
                                if (value == VerbTense.FutureTense) _futureRadioBtn.Checked = true;
                                else
                                    if (value == VerbTense.PastParticipleTense) _pastParticipleRadioBtn.Checked = true;
                                    else
                                        if (value == VerbTense.PresentParticipleTense) _presentParticiple.Checked = true;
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
        /// The SetChildIndex calls at the end each move a control to the front, so the final order
        /// runs from _cancelButton frontmost back through the controls in reverse call order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetTenseCommandDialog));
            this._infiniteRadioBtn = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this._presentRadioBtn = new System.Windows.Forms.RadioButton();
            this._pastRadioBtn = new System.Windows.Forms.RadioButton();
            this._perfectRadioBtn = new System.Windows.Forms.RadioButton();
            this._futureRadioBtn = new System.Windows.Forms.RadioButton();
            this._pastParticipleRadioBtn = new System.Windows.Forms.RadioButton();
            this._presentParticiple = new System.Windows.Forms.RadioButton();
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
            // _infiniteRadioBtn
            // 
            resources.ApplyResources(this._infiniteRadioBtn, "_infiniteRadioBtn");
            this._infiniteRadioBtn.Name = "_infiniteRadioBtn";
            this._infiniteRadioBtn.TabStop = true;
            this._infiniteRadioBtn.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _presentRadioBtn
            // 
            resources.ApplyResources(this._presentRadioBtn, "_presentRadioBtn");
            this._presentRadioBtn.Name = "_presentRadioBtn";
            this._presentRadioBtn.TabStop = true;
            this._presentRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _pastRadioBtn
            // 
            resources.ApplyResources(this._pastRadioBtn, "_pastRadioBtn");
            this._pastRadioBtn.Name = "_pastRadioBtn";
            this._pastRadioBtn.TabStop = true;
            this._pastRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _perfectRadioBtn
            // 
            resources.ApplyResources(this._perfectRadioBtn, "_perfectRadioBtn");
            this._perfectRadioBtn.Name = "_perfectRadioBtn";
            this._perfectRadioBtn.TabStop = true;
            this._perfectRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _futureRadioBtn
            // 
            resources.ApplyResources(this._futureRadioBtn, "_futureRadioBtn");
            this._futureRadioBtn.Name = "_futureRadioBtn";
            this._futureRadioBtn.TabStop = true;
            this._futureRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _pastParticipleRadioBtn
            // 
            resources.ApplyResources(this._pastParticipleRadioBtn, "_pastParticipleRadioBtn");
            this._pastParticipleRadioBtn.Name = "_pastParticipleRadioBtn";
            this._pastParticipleRadioBtn.TabStop = true;
            this._pastParticipleRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _presentParticiple
            // 
            resources.ApplyResources(this._presentParticiple, "_presentParticiple");
            this._presentParticiple.Name = "_presentParticiple";
            this._presentParticiple.TabStop = true;
            this._presentParticiple.UseVisualStyleBackColor = true;
            // 
            // SetTenseCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._futureRadioBtn);
            this.Controls.Add(this._pastRadioBtn);
            this.Controls.Add(this._presentParticiple);
            this.Controls.Add(this._pastParticipleRadioBtn);
            this.Controls.Add(this._infiniteRadioBtn);
            this.Controls.Add(this._perfectRadioBtn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._presentRadioBtn);
            this.Name = "SetTenseCommandDialog";
            this.Controls.SetChildIndex(this._presentRadioBtn, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._perfectRadioBtn, 0);
            this.Controls.SetChildIndex(this._infiniteRadioBtn, 0);
            this.Controls.SetChildIndex(this._pastParticipleRadioBtn, 0);
            this.Controls.SetChildIndex(this._presentParticiple, 0);
            this.Controls.SetChildIndex(this._pastRadioBtn, 0);
            this.Controls.SetChildIndex(this._futureRadioBtn, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);
        }
    }
}
