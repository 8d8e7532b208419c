/*
 * A dialog that offers four casing modes as radio buttons, opens with the previous mode selected
 * and reports the user's pick through CasingType. InitializeComponent checks the shift button as
 * the designer default, and the constructor then checks the button that matches the value passed
 * in. The OK and Cancel buttons come from CommandDialog, and this form only applies its resources
 * to them.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities.Win32;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.Desktop.Properties;

namespace LanriNia.Communicator.Desktop
{
	public class ChooseCasingForSend : CommandDialog
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The four buttons share one container, so at most one is checked. The tests run shift,
		/// caps on, caps off, and anything else counts as toggleCaps, which covers the toggle
		/// button itself.
		/// </summary>
		public CasingForSendCommand.Casing CasingType
		{
			get
			{
				if (_shiftRadio.Checked)
					return CasingForSendCommand.Casing.shift;
				if (_capsLockOnRadio.Checked)
					return CasingForSendCommand.Casing.capsOn;
				if (_capsLOckOffRadio.Checked)
					return CasingForSendCommand.Casing.capsOff;
				return CasingForSendCommand.Casing.toggleCaps;

			}
		}



		private System.Windows.Forms.RadioButton _toggleRadio;
		private System.Windows.Forms.RadioButton _capsLOckOffRadio;
		private System.Windows.Forms.RadioButton _capsLockOnRadio;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton _shiftRadio;
		public ChooseCasingForSend(CasingForSendCommand.Casing previous)
		{
			InitializeComponent();
			// A value outside the four named members takes the default branch, which leaves the
			// designer's shift selection in place.
			switch (previous)
			{
				default:
					break;
				case CasingForSendCommand.Casing.toggleCaps:
					_toggleRadio.Checked = true;
					break;
				case CasingForSendCommand.Casing.capsOff:
					_capsLOckOffRadio.Checked = true;
					break;
				case CasingForSendCommand.Casing.capsOn:
					_capsLockOnRadio.Checked = true;
					break;
				case CasingForSendCommand.Casing.shift:
					_shiftRadio.Checked = true;
					break;
			}
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseCasingForSend));
			this._toggleRadio = new System.Windows.Forms.RadioButton();
			this._capsLOckOffRadio = new System.Windows.Forms.RadioButton();
			this._capsLockOnRadio = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this._shiftRadio = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			resources.ApplyResources(this._cancelButton, "_cancelButton");
			resources.ApplyResources(this._okButton, "_okButton");
			resources.ApplyResources(this._toggleRadio, "_toggleRadio");
			this._toggleRadio.Name = "_toggleRadio";
			this._toggleRadio.UseVisualStyleBackColor = true;
			resources.ApplyResources(this._capsLOckOffRadio, "_capsLOckOffRadio");
			this._capsLOckOffRadio.Name = "_capsLOckOffRadio";
			this._capsLOckOffRadio.UseVisualStyleBackColor = true;
			resources.ApplyResources(this._capsLockOnRadio, "_capsLockOnRadio");
			this._capsLockOnRadio.Name = "_capsLockOnRadio";
			this._capsLockOnRadio.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this._shiftRadio.Checked = true;
			resources.ApplyResources(this._shiftRadio, "_shiftRadio");
			this._shiftRadio.Name = "_shiftRadio";
			this._shiftRadio.TabStop = true;
			this._shiftRadio.UseVisualStyleBackColor = true;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._toggleRadio);
			this.Controls.Add(this._capsLOckOffRadio);
			this.Controls.Add(this._capsLockOnRadio);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._shiftRadio);
			this.Name = "ChooseCasingForSend";
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this._shiftRadio, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this._capsLockOnRadio, 0);
			this.Controls.SetChildIndex(this._capsLOckOffRadio, 0);
			this.Controls.SetChildIndex(this._toggleRadio, 0);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Disposes the designer container, if one was created, before the base form releases its
		/// own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

	}
}
