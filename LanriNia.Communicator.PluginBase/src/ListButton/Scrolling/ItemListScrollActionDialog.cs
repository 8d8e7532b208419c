/*
 * A fixed-size modal dialog with two radio buttons for the scroll direction. Its OK and Cancel
 * buttons close it with the matching DialogResult. The ScrollDirection property reads and writes
 * the radio state.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace LanriNia.Communicator.PluginBase.ListButton.Scrolling
{
	public class ItemListScrollActionDialog : Form
	{
		public ItemListScrollActionDialog()
		{
			InitializeComponent();
		}

		public ScrollDirection ScrollDirection
		{
			// Returns Up only when the up radio is checked, so the result is Down if neither radio
			// is checked.
			get { return _scrollUpRadio.Checked ? ScrollDirection.Up : ScrollDirection.Down; }
			set
			{
				// Any value other than Down checks the up radio, so after a set exactly one choice
				// is shown as checked.
				if (value == ScrollDirection.Down)
					_scrollDownRadio.Checked = true;
				else
					_scrollUpRadio.Checked = true;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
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
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ItemListScrollActionDialog));
			this.label1 = new System.Windows.Forms.Label();
			this._scrollDownRadio = new System.Windows.Forms.RadioButton();
			this._scrollUpRadio = new System.Windows.Forms.RadioButton();
			this._okButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			componentResourceManager.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// _scrollDownRadio
			// 
			componentResourceManager.ApplyResources(this._scrollDownRadio, "_scrollDownRadio");
			this._scrollDownRadio.Name = "_scrollDownRadio";
			this._scrollDownRadio.TabStop = true;
			this._scrollDownRadio.UseVisualStyleBackColor = true;
			// 
			// _scrollUpRadio
			// 
			componentResourceManager.ApplyResources(this._scrollUpRadio, "_scrollUpRadio");
			this._scrollUpRadio.Name = "_scrollUpRadio";
			this._scrollUpRadio.TabStop = true;
			this._scrollUpRadio.UseVisualStyleBackColor = true;
			// 
			// _okButton
			// 
			this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			componentResourceManager.ApplyResources(this._okButton, "_okButton");
			this._okButton.Name = "_okButton";
			this._okButton.UseVisualStyleBackColor = true;
			// 
			// _cancelButton
			// 
			this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			componentResourceManager.ApplyResources(this._cancelButton, "_cancelButton");
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.UseVisualStyleBackColor = true;
			// 
			// ItemListScrollActionDialog
			// 
			this.AcceptButton = this._okButton;
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._cancelButton;
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._okButton);
			this.Controls.Add(this._scrollDownRadio);
			this.Controls.Add(this._scrollUpRadio);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ItemListScrollActionDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.IContainer components;
		private Label label1;
		private RadioButton _scrollDownRadio;
		private RadioButton _scrollUpRadio;
		protected Button _okButton;
		protected Button _cancelButton;
	}
}
