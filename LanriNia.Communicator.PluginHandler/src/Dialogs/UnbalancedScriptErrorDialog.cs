using System.ComponentModel;
using System.Windows.Forms;

using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.PluginHandler.Dialogs
{
	/// <summary>
	/// Summary description for UnbalancedScriptErrorDialog.
	/// </summary>
	public class UnbalancedScriptErrorDialog : OKCancleDialog
	{
		/// <summary>
		/// Public so code outside the dialog can set the error text before showing it.
		/// </summary>
		public Label _errorMessageLable;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public UnbalancedScriptErrorDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnbalancedScriptErrorDialog));
      this._errorMessageLable = new System.Windows.Forms.Label();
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
      // _errorMessageLable
      // 
      resources.ApplyResources(this._errorMessageLable, "_errorMessageLable");
      this._errorMessageLable.Name = "_errorMessageLable";
      // 
      // UnbalancedScriptErrorDialog
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this._errorMessageLable);
      this.Name = "UnbalancedScriptErrorDialog";
      this.Controls.SetChildIndex(this._okButton, 0);
      this.Controls.SetChildIndex(this._cancelButton, 0);
      this.Controls.SetChildIndex(this._errorMessageLable, 0);
      this.ResumeLayout(false);

		}
		#endregion
	}
}
