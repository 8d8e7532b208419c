/*
 * A dialog that lists the five click kinds as radio buttons, opens with the given kind selected
 * and reads the choice back through ClickType. The designer code checks the double-click button
 * first. The constructor then checks the button for the kind passed in, and a value not in the
 * enum keeps that default.
 */
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities.Win32;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.Desktop.Properties;

namespace LanriNia.Communicator.Desktop
{
	public class ClickMouseDialog : CommandDialog
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The buttons are tested in enum order. If none of the first four is checked, the result
		/// is stopDrag, which also covers the end-drag button.
		/// </summary>
		public ClickMouseCommand.ClickType ClickType
		{
			get
			{
				if (_leftDoubleRadio.Checked)
					return ClickMouseCommand.ClickType.doubleLeft;
				if (_leftRadio.Checked)
					return ClickMouseCommand.ClickType.singleLeft;
				if (_rightRadio.Checked)
					return ClickMouseCommand.ClickType.right;
				if (_beginRadio.Checked)
					return ClickMouseCommand.ClickType.startDrag;
				return ClickMouseCommand.ClickType.stopDrag;

			}
		}

		private RadioButton _leftDoubleRadio;
		private RadioButton _leftRadio;
		private RadioButton _rightRadio;
		private RadioButton _beginRadio;
		private RadioButton _endRadio;
		public ClickMouseDialog(ClickMouseCommand.ClickType type)
		{
			InitializeComponent();
			// Checking one button clears the designer's default check on the double-click button,
			// because the buttons share a container.
			switch (type)
			{
				default:
					break;
				case ClickMouseCommand.ClickType.doubleLeft:
					_leftDoubleRadio.Checked = true;
					break;
				case ClickMouseCommand.ClickType.singleLeft:
					_leftRadio.Checked = true;
					break;
				case ClickMouseCommand.ClickType.right:
					_rightRadio.Checked = true;
					break;
				case ClickMouseCommand.ClickType.startDrag:
					_beginRadio.Checked = true;
					break;
				case ClickMouseCommand.ClickType.stopDrag:
					_endRadio.Checked = true;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClickMouseDialog));
			this._leftDoubleRadio = new System.Windows.Forms.RadioButton();
			this._leftRadio = new System.Windows.Forms.RadioButton();
			this._rightRadio = new System.Windows.Forms.RadioButton();
			this._beginRadio = new System.Windows.Forms.RadioButton();
			this._endRadio = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			resources.ApplyResources(this._cancelButton, "_cancelButton");
			resources.ApplyResources(this._okButton, "_okButton");
			this._leftDoubleRadio.Checked = true;
			resources.ApplyResources(this._leftDoubleRadio, "_leftDoubleRadio");
			this._leftDoubleRadio.Name = "_leftDoubleRadio";
			this._leftDoubleRadio.TabStop = true;
			this._leftDoubleRadio.UseVisualStyleBackColor = true;
			resources.ApplyResources(this._leftRadio, "_leftRadio");
			this._leftRadio.Name = "_leftRadio";
			this._leftRadio.TabStop = true;
			this._leftRadio.UseVisualStyleBackColor = true;
			resources.ApplyResources(this._rightRadio, "_rightRadio");
			this._rightRadio.Name = "_rightRadio";
			this._rightRadio.TabStop = true;
			this._rightRadio.UseVisualStyleBackColor = true;
			resources.ApplyResources(this._beginRadio, "_beginRadio");
			this._beginRadio.Name = "_beginRadio";
			this._beginRadio.TabStop = true;
			this._beginRadio.UseVisualStyleBackColor = true;
			resources.ApplyResources(this._endRadio, "_endRadio");
			this._endRadio.Name = "_endRadio";
			this._endRadio.TabStop = true;
			this._endRadio.UseVisualStyleBackColor = true;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._endRadio);
			this.Controls.Add(this._beginRadio);
			this.Controls.Add(this._rightRadio);
			this.Controls.Add(this._leftRadio);
			this.Controls.Add(this._leftDoubleRadio);
			this.Name = "ClickMouseDialog";
			this.Controls.SetChildIndex(this._leftDoubleRadio, 0);
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this._leftRadio, 0);
			this.Controls.SetChildIndex(this._rightRadio, 0);
			this.Controls.SetChildIndex(this._beginRadio, 0);
			this.Controls.SetChildIndex(this._endRadio, 0);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Releases the designer container when disposing explicitly, then lets the base form
		/// finish.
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
