/*
 * Selector with two radio buttons, for gaze selection or mouse emulation, whose state is exposed
 * as a WindowsControlType. The getter checks gaze selection first and returns None when neither
 * button is checked. The setter maps None to gaze selection, so loading None never leaves the
 * choice empty.
 */
using System.Windows.Forms;
using VSCommunicatorLib;
using WindowsControlType = VSCommunicatorLib.WindowsControlType;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.WindowsControl
{
	public class WindowsControlTypeUserControl : UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private RadioButton _gazeSelectionCheck;
		private RadioButton _mouseEmulationCheck;

		public WindowsControlTypeUserControl()
		{
			InitializeComponent();
		}

		internal WindowsControlType WindowsControlType
		{
			get
			{
				if (_gazeSelectionCheck.Checked)
				{
					return WindowsControlType.WindowsControlType_GazeSelection;
				}

				if (_mouseEmulationCheck.Checked)
				{
					return WindowsControlType.WindowsControlType_MouseEmulation;
				}

				return WindowsControlType.WindowsControlType_None;
			}
			set
			{
				// Example: loading None re-enters this setter with gaze selection, which checks
				// _gazeSelectionCheck and unchecks _mouseEmulationCheck.
				if (value == WindowsControlType.WindowsControlType_None)
				{
					WindowsControlType =
						WindowsControlType.WindowsControlType_GazeSelection;
					return;
				}
				// Both buttons are assigned explicitly, so a value that matches neither leaves
				// both unchecked and reads back as None.
				_mouseEmulationCheck.Checked =
					value == WindowsControlType.WindowsControlType_MouseEmulation;

				_gazeSelectionCheck.Checked =
					value == WindowsControlType.WindowsControlType_GazeSelection;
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowsControlTypeUserControl));
			this._gazeSelectionCheck = new System.Windows.Forms.RadioButton();
			this._mouseEmulationCheck = new RadioButton();
			this.SuspendLayout();
			// 
			// _gazeSelectionCheck
			// 
			resources.ApplyResources(this._gazeSelectionCheck, "_gazeSelectionCheck");
			this._gazeSelectionCheck.Name = "_gazeSelectionCheck";
			this._gazeSelectionCheck.TabStop = true;
			this._gazeSelectionCheck.UseVisualStyleBackColor = true;
			// 
			// _mouseEmulationCheck
			// 
			resources.ApplyResources(this._mouseEmulationCheck, "_mouseEmulationCheck");
			this._mouseEmulationCheck.Name = "_mouseEmulationCheck";
			this._mouseEmulationCheck.TabStop = true;
			this._mouseEmulationCheck.UseVisualStyleBackColor = true;
			// 
			// WindowsControlTypeUserControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._gazeSelectionCheck);
			this.Controls.Add(this._mouseEmulationCheck);
			this.Name = "WindowsControlTypeUserControl";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
