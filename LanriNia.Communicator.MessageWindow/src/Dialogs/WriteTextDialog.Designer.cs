namespace LanriNia.Communicator.MessageWindow.Dialogs
{
	partial class WriteTextDialog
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
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WriteTextDialog));
			this._writeSpaceRadioButton = new System.Windows.Forms.RadioButton();
			this._writeNewLineRadioButton = new System.Windows.Forms.RadioButton();
			this.textBoxCustomText = new System.Windows.Forms.TextBox();
			this.radioButtonWriteCustomText = new System.Windows.Forms.RadioButton();
			this.radioButtonWriteButtonText = new System.Windows.Forms.RadioButton();
			this.labelWithDivider1 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this.checkBoxAddSpace = new System.Windows.Forms.CheckBox();
			this._textOnlyChexkBox = new System.Windows.Forms.CheckBox();
			this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this.labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this.label1 = new System.Windows.Forms.Label();
			this._readButtonSoundRB = new System.Windows.Forms.RadioButton();
			this._readWritenTextRB = new System.Windows.Forms.RadioButton();
			this._readButtonTextRB = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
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
			// _writeSpaceRadioButton
			// 
			resources.ApplyResources(this._writeSpaceRadioButton, "_writeSpaceRadioButton");
			this._writeSpaceRadioButton.Name = "_writeSpaceRadioButton";
			this._writeSpaceRadioButton.TabStop = true;
			this._writeSpaceRadioButton.UseVisualStyleBackColor = true;
			this._writeSpaceRadioButton.CheckedChanged += new System.EventHandler(this._writeSpaceRadioButton_CheckedChanged);
			// 
			// _writeNewLineRadioButton
			// 
			resources.ApplyResources(this._writeNewLineRadioButton, "_writeNewLineRadioButton");
			this._writeNewLineRadioButton.Name = "_writeNewLineRadioButton";
			this._writeNewLineRadioButton.TabStop = true;
			this._writeNewLineRadioButton.UseVisualStyleBackColor = true;
			this._writeNewLineRadioButton.CheckedChanged += new System.EventHandler(this._writeNewLineRadioButton_CheckedChanged);
			// 
			// textBoxCustomText
			// 
			resources.ApplyResources(this.textBoxCustomText, "textBoxCustomText");
			this.textBoxCustomText.Name = "textBoxCustomText";
			// 
			// radioButtonWriteCustomText
			// 
			resources.ApplyResources(this.radioButtonWriteCustomText, "radioButtonWriteCustomText");
			this.radioButtonWriteCustomText.Name = "radioButtonWriteCustomText";
			this.radioButtonWriteCustomText.TabStop = true;
			this.radioButtonWriteCustomText.UseVisualStyleBackColor = true;
			this.radioButtonWriteCustomText.CheckedChanged += new System.EventHandler(this.radioButtonWriteCustomText_CheckedChanged);
			// 
			// radioButtonWriteButtonText
			// 
			resources.ApplyResources(this.radioButtonWriteButtonText, "radioButtonWriteButtonText");
			this.radioButtonWriteButtonText.Name = "radioButtonWriteButtonText";
			this.radioButtonWriteButtonText.TabStop = true;
			this.radioButtonWriteButtonText.UseVisualStyleBackColor = true;
			this.radioButtonWriteButtonText.CheckedChanged += new System.EventHandler(this.radioButtonWriteButtonText_CheckedChanged);
			// 
			// labelWithDivider1
			// 
			this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
			this.labelWithDivider1.Gap = 10;
			resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
			this.labelWithDivider1.Name = "labelWithDivider1";
			// 
			// checkBoxAddSpace
			// 
			resources.ApplyResources(this.checkBoxAddSpace, "checkBoxAddSpace");
			this.checkBoxAddSpace.Name = "checkBoxAddSpace";
			this.checkBoxAddSpace.UseVisualStyleBackColor = true;
			// 
			// _textOnlyChexkBox
			// 
			resources.ApplyResources(this._textOnlyChexkBox, "_textOnlyChexkBox");
			this._textOnlyChexkBox.Name = "_textOnlyChexkBox";
			this._textOnlyChexkBox.UseVisualStyleBackColor = true;
			// 
			// labelWithDivider2
			// 
			this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
			this.labelWithDivider2.Gap = 10;
			resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
			this.labelWithDivider2.Name = "labelWithDivider2";
			// 
			// labelWithDivider3
			// 
			this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
			this.labelWithDivider3.Gap = 10;
			resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
			this.labelWithDivider3.Name = "labelWithDivider3";
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// _readButtonSoundRB
			// 
			resources.ApplyResources(this._readButtonSoundRB, "_readButtonSoundRB");
			this._readButtonSoundRB.Name = "_readButtonSoundRB";
			this._readButtonSoundRB.TabStop = true;
			this._readButtonSoundRB.UseVisualStyleBackColor = true;
			// 
			// _readWritenTextRB
			// 
			resources.ApplyResources(this._readWritenTextRB, "_readWritenTextRB");
			this._readWritenTextRB.Name = "_readWritenTextRB";
			this._readWritenTextRB.TabStop = true;
			this._readWritenTextRB.UseVisualStyleBackColor = true;
			// 
			// _readButtonTextRB
			// 
			resources.ApplyResources(this._readButtonTextRB, "_readButtonTextRB");
			this._readButtonTextRB.Name = "_readButtonTextRB";
			this._readButtonTextRB.TabStop = true;
			this._readButtonTextRB.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this._writeNewLineRadioButton);
			this.panel1.Controls.Add(this.textBoxCustomText);
			this.panel1.Controls.Add(this.radioButtonWriteButtonText);
			this.panel1.Controls.Add(this.radioButtonWriteCustomText);
			this.panel1.Controls.Add(this._writeSpaceRadioButton);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this._readButtonSoundRB);
			this.panel2.Controls.Add(this._readWritenTextRB);
			this.panel2.Controls.Add(this._readButtonTextRB);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// WriteTextDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.labelWithDivider3);
			this.Controls.Add(this.labelWithDivider2);
			this.Controls.Add(this.checkBoxAddSpace);
			this.Controls.Add(this._textOnlyChexkBox);
			this.Controls.Add(this.labelWithDivider1);
			this.Name = "WriteTextDialog";
			this.Load += new System.EventHandler(this.WriteTextDialog_Load);
			this.Controls.SetChildIndex(this.labelWithDivider1, 0);
			this.Controls.SetChildIndex(this._textOnlyChexkBox, 0);
			this.Controls.SetChildIndex(this.checkBoxAddSpace, 0);
			this.Controls.SetChildIndex(this.labelWithDivider2, 0);
			this.Controls.SetChildIndex(this.labelWithDivider3, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.panel2, 0);
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.RadioButton _writeSpaceRadioButton;
		private System.Windows.Forms.RadioButton _writeNewLineRadioButton;
		private System.Windows.Forms.TextBox textBoxCustomText;
		private System.Windows.Forms.RadioButton radioButtonWriteCustomText;
		private System.Windows.Forms.RadioButton radioButtonWriteButtonText;
		private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider1;
		private System.Windows.Forms.CheckBox checkBoxAddSpace;
		private System.Windows.Forms.CheckBox _textOnlyChexkBox;
		private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider2;
		private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton _readButtonSoundRB;
		private System.Windows.Forms.RadioButton _readWritenTextRB;
		private System.Windows.Forms.RadioButton _readButtonTextRB;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
	}
}
