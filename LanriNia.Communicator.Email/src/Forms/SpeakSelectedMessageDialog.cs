using System;
using LanriNia.Communicator.Email.Properties;

namespace LanriNia.Communicator.Email.Forms
{
	public class SpeakSelectedMessageDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox _messageSelectedText;
		private System.Windows.Forms.TextBox _noMessageSelectedText;
		private System.Windows.Forms.Button _bodyButton;
		private System.Windows.Forms.Button _senderButton;
		private System.Windows.Forms.Button _receivedDateButton;
		private System.Windows.Forms.Button _simplifiedReceivedDateButton;
		private System.Windows.Forms.Button _pauseButton;
		private System.Windows.Forms.CheckBox _waitUntilFinished;
		private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider1;
		private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider2;
		private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider3;
		private System.Windows.Forms.Button _defaultTextButton;

		#region Constructors

		public SpeakSelectedMessageDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Properties
		public string NoMessageSelectedText
		{
			get
			{
				return this._noMessageSelectedText.Text;
			}
			set
			{
				this._noMessageSelectedText.Text = value;
			}
		}

		public string MessageSelectedText
		{
			get
			{
				return this._messageSelectedText.Text;
			}
			set
			{
				this._messageSelectedText.Text = value;
			}
		}

		public bool WaitUntilFinished
		{
			get
			{
				return this._waitUntilFinished.Checked;
			}
			set
			{
				this._waitUntilFinished.Checked = value;
			}
		}

		#endregion

		#region Functions

		/// <summary>
		/// Replaces the current selection with text and moves the caret just after it. Example:
		/// Text "Hello world", SelectionStart 6, SelectionLength 5, text "%f" gives "Hello %f" with
		/// the caret at 8. With no selection, the text is simply inserted at the caret.
		/// </summary>
		private void InsertMessageSelectedText(string text)
		{
			//
			// insert the string at the selected position
			//

			//text before the selected position
			string firstPart = this._messageSelectedText.Text.Substring(0, this._messageSelectedText.SelectionStart);

			//text after the selected position
			string secondPart = this._messageSelectedText.Text.Substring(this._messageSelectedText.SelectionStart 
				+ this._messageSelectedText.SelectionLength);

			//save the start position
			int startPosition = this._messageSelectedText.SelectionStart;
			
			//insert the text
			this._messageSelectedText.Text = firstPart + text + secondPart;
				
			//remove selection (the replaced text is no longer in _messageSelectedText.Text)
			this._messageSelectedText.SelectionLength = 0;

			//set new selection start position
			this._messageSelectedText.SelectionStart = startPosition + text.Length;
		}
		#endregion

		#region Events
		private void _bodyButton_Click(object sender, System.EventArgs e)
		{
			// Each field button inserts its token at the caret through InsertMessageSelectedText,
			// so any selected text is overwritten.
			this.InsertMessageSelectedText("%b");
		}

		private void _senderButton_Click(object sender, System.EventArgs e)
		{
			this.InsertMessageSelectedText("%f");
		}

		private void _pauseButton_Click(object sender, System.EventArgs e)
		{
			this.InsertMessageSelectedText("%p");
		}

		private void _receivedDateButton_Click(object sender, System.EventArgs e)
		{
			this.InsertMessageSelectedText("%d");
		}

		private void _simplifiedReceivedDateButton_Click(object sender, System.EventArgs e)
		{
			this.InsertMessageSelectedText("%r");
		}

		private void _defaultTextButton_Click(object sender, System.EventArgs e)
		{
			// Both templates are reset to the resource defaults, and any edits the user made are
			// discarded.
			this._messageSelectedText.Text = Resources.DefaultSpeakSelectedMessageText;
			this._noMessageSelectedText.Text = Resources.DefaultSpeakSelectedMessageNonSelectedText;
		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeakSelectedMessageDialog));
			this._messageSelectedText = new System.Windows.Forms.TextBox();
			this._noMessageSelectedText = new System.Windows.Forms.TextBox();
			this._bodyButton = new System.Windows.Forms.Button();
			this._senderButton = new System.Windows.Forms.Button();
			this._receivedDateButton = new System.Windows.Forms.Button();
			this._simplifiedReceivedDateButton = new System.Windows.Forms.Button();
			this._pauseButton = new System.Windows.Forms.Button();
			this._waitUntilFinished = new System.Windows.Forms.CheckBox();
			this.labelWithDivider1 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this.labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this._defaultTextButton = new System.Windows.Forms.Button();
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
			// _messageSelectedText
			// 
			this._messageSelectedText.AcceptsReturn = true;
			resources.ApplyResources(this._messageSelectedText, "_messageSelectedText");
			this._messageSelectedText.Name = "_messageSelectedText";
			// 
			// _noMessageSelectedText
			// 
			resources.ApplyResources(this._noMessageSelectedText, "_noMessageSelectedText");
			this._noMessageSelectedText.Name = "_noMessageSelectedText";
			// 
			// _bodyButton
			// 
			resources.ApplyResources(this._bodyButton, "_bodyButton");
			this._bodyButton.Name = "_bodyButton";
			this._bodyButton.UseVisualStyleBackColor = true;
			this._bodyButton.Click += new System.EventHandler(this._bodyButton_Click);
			// 
			// _senderButton
			// 
			resources.ApplyResources(this._senderButton, "_senderButton");
			this._senderButton.Name = "_senderButton";
			this._senderButton.UseVisualStyleBackColor = true;
			this._senderButton.Click += new System.EventHandler(this._senderButton_Click);
			// 
			// _receivedDateButton
			// 
			resources.ApplyResources(this._receivedDateButton, "_receivedDateButton");
			this._receivedDateButton.Name = "_receivedDateButton";
			this._receivedDateButton.UseVisualStyleBackColor = true;
			this._receivedDateButton.Click += new System.EventHandler(this._receivedDateButton_Click);
			// 
			// _simplifiedReceivedDateButton
			// 
			resources.ApplyResources(this._simplifiedReceivedDateButton, "_simplifiedReceivedDateButton");
			this._simplifiedReceivedDateButton.Name = "_simplifiedReceivedDateButton";
			this._simplifiedReceivedDateButton.UseVisualStyleBackColor = true;
			this._simplifiedReceivedDateButton.Click += new System.EventHandler(this._simplifiedReceivedDateButton_Click);
			// 
			// _pauseButton
			// 
			resources.ApplyResources(this._pauseButton, "_pauseButton");
			this._pauseButton.Name = "_pauseButton";
			this._pauseButton.UseVisualStyleBackColor = true;
			this._pauseButton.Click += new System.EventHandler(this._pauseButton_Click);
			// 
			// _waitUntilFinished
			// 
			resources.ApplyResources(this._waitUntilFinished, "_waitUntilFinished");
			this._waitUntilFinished.Name = "_waitUntilFinished";
			this._waitUntilFinished.UseVisualStyleBackColor = true;
			// 
			// labelWithDivider1
			// 
			this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.labelWithDivider1.Gap = 10;
			resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
			this.labelWithDivider1.Name = "labelWithDivider1";
			// 
			// labelWithDivider2
			// 
			this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.labelWithDivider2.Gap = 10;
			resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
			this.labelWithDivider2.Name = "labelWithDivider2";
			// 
			// labelWithDivider3
			// 
			this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.labelWithDivider3.Gap = 10;
			resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
			this.labelWithDivider3.Name = "labelWithDivider3";
			// 
			// _defaultTextButton
			// 
			resources.ApplyResources(this._defaultTextButton, "_defaultTextButton");
			this._defaultTextButton.Name = "_defaultTextButton";
			this._defaultTextButton.UseVisualStyleBackColor = true;
			this._defaultTextButton.Click += new System.EventHandler(this._defaultTextButton_Click);
			// 
			// SpeakSelectedMessageDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._defaultTextButton);
			this.Controls.Add(this.labelWithDivider3);
			this.Controls.Add(this.labelWithDivider2);
			this.Controls.Add(this.labelWithDivider1);
			this.Controls.Add(this._waitUntilFinished);
			this.Controls.Add(this._messageSelectedText);
			this.Controls.Add(this._pauseButton);
			this.Controls.Add(this._noMessageSelectedText);
			this.Controls.Add(this._receivedDateButton);
			this.Controls.Add(this._senderButton);
			this.Controls.Add(this._bodyButton);
			this.Controls.Add(this._simplifiedReceivedDateButton);
			this.Name = "SpeakSelectedMessageDialog";
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this._simplifiedReceivedDateButton, 0);
			this.Controls.SetChildIndex(this._bodyButton, 0);
			this.Controls.SetChildIndex(this._senderButton, 0);
			this.Controls.SetChildIndex(this._receivedDateButton, 0);
			this.Controls.SetChildIndex(this._noMessageSelectedText, 0);
			this.Controls.SetChildIndex(this._pauseButton, 0);
			this.Controls.SetChildIndex(this._messageSelectedText, 0);
			this.Controls.SetChildIndex(this._waitUntilFinished, 0);
			this.Controls.SetChildIndex(this.labelWithDivider1, 0);
			this.Controls.SetChildIndex(this.labelWithDivider2, 0);
			this.Controls.SetChildIndex(this.labelWithDivider3, 0);
			this.Controls.SetChildIndex(this._defaultTextButton, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
