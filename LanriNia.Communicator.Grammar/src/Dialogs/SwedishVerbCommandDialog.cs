/*
 * A dialog with four radio buttons for choosing a Swedish verb form: infinitive, present,
 * preterite or perfect participle. It builds on the shared command dialog and moves that dialog's
 * OK and Cancel buttons below the choices. ConjugateForm converts the checked button to and from a
 * ConstantsList code.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanriNia.Communicator.Grammar.Dialogs
{
	public class SwedishVerbCommandDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
	{
		private IContainer components;

		private Label label1;

		private RadioButton _presentRadioBtn;

		private RadioButton _preteriteRadioBtn;

		private RadioButton _infinitiveRadioBtn;

		private RadioButton _perfectParticipleRadioBtn;

		/// <summary>
		/// The getter falls through to the perfect participle code when none of the other three
		/// buttons is checked, so it never reports an empty selection. The setter likewise checks
		/// the perfect participle button for any code it does not recognise.
		/// </summary>
		public int ConjugateForm
		{
			get
			{
				if (this._infinitiveRadioBtn.Checked)
				{
					return ConstantsList.SCANDINAVIA_INFINITE;
				}
				if (this._presentRadioBtn.Checked)
				{
					return ConstantsList.SCANDINAVIA_PRESENT;
				}
				if (this._preteriteRadioBtn.Checked)
				{
					return ConstantsList.SCANDINAVIA_PRETERITE;
				}
				return ConstantsList.SCANDINAVIA_PERFECT_PARTICIPLE;
			}
			set
			{
				if (value == ConstantsList.SCANDINAVIA_INFINITE)
				{
					this._infinitiveRadioBtn.Checked = true;
					return;
				}
				if (value == ConstantsList.SCANDINAVIA_PRESENT)
				{
					this._presentRadioBtn.Checked = true;
					return;
				}
				if (value == ConstantsList.SCANDINAVIA_PRETERITE)
				{
					this._preteriteRadioBtn.Checked = true;
					return;
				}
				this._perfectParticipleRadioBtn.Checked = true;
			}
		}

		public SwedishVerbCommandDialog()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{

            label1 = new Label();
            _presentRadioBtn = new RadioButton();
            _preteriteRadioBtn = new RadioButton();
            _infinitiveRadioBtn = new RadioButton();
            _perfectParticipleRadioBtn = new RadioButton();
            base.SuspendLayout();
            base._cancelButton.Location = new System.Drawing.Point(139, 207);
            base._okButton.Location = new System.Drawing.Point(56, 207);
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(202, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "Välj verbform:";
            this._presentRadioBtn.Location = new System.Drawing.Point(15, 83);
            this._presentRadioBtn.Name = "_presentRadioBtn";
            this._presentRadioBtn.Size = new System.Drawing.Size(199, 17);
            this._presentRadioBtn.TabIndex = 24;
            this._presentRadioBtn.TabStop = true;
            this._presentRadioBtn.Text = "Presens (t.ex. \"är\")";
            this._presentRadioBtn.UseVisualStyleBackColor = true;
            this._preteriteRadioBtn.Location = new System.Drawing.Point(15, 119);
            this._preteriteRadioBtn.Name = "_preteriteRadioBtn";
            this._preteriteRadioBtn.Size = new System.Drawing.Size(199, 17);
            this._preteriteRadioBtn.TabIndex = 25;
            this._preteriteRadioBtn.TabStop = true;
            this._preteriteRadioBtn.Text = "Imperfekt (t.ex. \"var\")";
            this._preteriteRadioBtn.UseVisualStyleBackColor = true;
            this._infinitiveRadioBtn.Location = new System.Drawing.Point(15, 49);
            this._infinitiveRadioBtn.Name = "_infinitiveRadioBtn";
            this._infinitiveRadioBtn.Size = new System.Drawing.Size(199, 17);
            this._infinitiveRadioBtn.TabIndex = 23;
            this._infinitiveRadioBtn.TabStop = true;
            this._infinitiveRadioBtn.Text = "Infinitiv (t.ex. \"vara\")";
            this._infinitiveRadioBtn.UseVisualStyleBackColor = true;
            this._perfectParticipleRadioBtn.Location = new System.Drawing.Point(15, 152);
            this._perfectParticipleRadioBtn.Name = "_perfectParticipleRadioBtn";
            this._perfectParticipleRadioBtn.Size = new System.Drawing.Size(199, 17);
            this._perfectParticipleRadioBtn.TabIndex = 26;
            this._perfectParticipleRadioBtn.TabStop = true;
            this._perfectParticipleRadioBtn.Text = "Perfekt particip (t.ex. \"varit\")";
            this._perfectParticipleRadioBtn.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.ClientSize = new System.Drawing.Size(229, 245);
            base.Controls.Add(this.label1);
            base.Controls.Add(this._presentRadioBtn);
            base.Controls.Add(this._preteriteRadioBtn);
            base.Controls.Add(this._infinitiveRadioBtn);
            base.Controls.Add(this._perfectParticipleRadioBtn);
            base.Name = "SwedishVerbCommandDialog";
            base.Controls.SetChildIndex(base._okButton, 0);
            base.Controls.SetChildIndex(base._cancelButton, 0);
            base.Controls.SetChildIndex(this._perfectParticipleRadioBtn, 0);
            base.Controls.SetChildIndex(this._infinitiveRadioBtn, 0);
            base.Controls.SetChildIndex(this._preteriteRadioBtn, 0);
            base.Controls.SetChildIndex(this._presentRadioBtn, 0);
            base.Controls.SetChildIndex(this.label1, 0);
            base.ResumeLayout(false);
		}
	}
}
