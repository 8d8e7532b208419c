/*
 * Dialog that places a WindowsControlTypeUserControl alongside the CommandDialog's OK and cancel
 * buttons and passes WindowsControlType straight through to that selector. The constructor must
 * run InitializeComponent before the property is used, because that is where the selector is
 * created.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.CoreSettings.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.WindowsControl
{
	internal class SetWindowsControlTypeCommandDialog : CommandDialog
	{
		private IContainer components = null;

		private WindowsControlTypeUserControl _windowsControlTypeSelector;

		internal SetWindowsControlTypeCommandDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Setting None selects gaze selection, because the selector's setter maps None to it;
		/// reading returns the selector's current state.
		/// </summary>
		internal WindowsControlType WindowsControlType
		{
			get { return _windowsControlTypeSelector.WindowsControlType; }
			set { _windowsControlTypeSelector.WindowsControlType = value; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Only the components container is disposed here; the base call disposes the form and
			// its child controls.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetWindowsControlTypeCommandDialog));
			this._windowsControlTypeSelector = new LanriNia.Communicator.CoreSettings.EyeTracking.WindowsControl.WindowsControlTypeUserControl();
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
			// _windowsControlTypeSelector
			// 
			resources.ApplyResources(this._windowsControlTypeSelector, "_windowsControlTypeSelector");
			this._windowsControlTypeSelector.Name = "_windowsControlTypeSelector";
			// 
			// SetWindowsControlTypeCommandDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._windowsControlTypeSelector);
			this.Name = "SetWindowsControlTypeCommandDialog";
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this._windowsControlTypeSelector, 0);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
