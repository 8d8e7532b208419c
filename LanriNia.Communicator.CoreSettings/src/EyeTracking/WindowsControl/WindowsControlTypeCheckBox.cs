/*
 * Check-box style button that shows as selected when the wrapper's current Windows control type
 * equals the type stored in the button's properties. StartEdit builds an editing control from the
 * stored properties and keeps it in _control. StopEdit reads the choice back from that control
 * into a new property list, so StartEdit must have run first. The user control pairs a label with
 * a WindowsControlTypeUserControl and forwards its WindowsControlType.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.WindowsControl
{
	class WindowsControlTypeCheckBox : CheckBoxFeedbackButton
	{
		internal const string Id = "{B7F3B94F-CDEA-49A5-9834-B02D0561CD58}";

		/// <summary>
		/// Set by StartEdit, replaced on each call, and read by StopEdit.
		/// </summary>
		private WindowsControlTypeCheckBoxUserControl _control;

		public WindowsControlTypeCheckBox()
			: base(
				Id,
				Properties.Resources.WindowsControlTypeCheckBoxName,
				Properties.Resources.WindowsControlTypeCheckBoxDescription,
				Properties.Resources.MainGroup,
				Properties.Resources.SubEyeTracking)
		{
		}

		protected override bool GetIsSelected(List<IProperty> propertiesList)
		{
			var properties = new WindowsControlTypeProperties(propertiesList);

			var myTobiiWrapper = Document.DisplayDocument.Application.Tools.MyTobiiWrapper;

			// Example: with "GazeSelection" stored and the wrapper in gaze selection, this returns
			// true. A missing entry reads as mouse emulation, so the button then shows as selected
			// only under mouse emulation.
			return myTobiiWrapper.WindowsControlType == properties.WindowsControlType;
		}

		public override ButtonPropertiesUserControl StartEdit(List<IProperty> propertiesList)
		{
			var properties = new WindowsControlTypeProperties(propertiesList);

			_control = new WindowsControlTypeCheckBoxUserControl();
			_control.WindowsControlType = properties.WindowsControlType;

			return _control;
		}

		public override List<IProperty> StopEdit()
		{
			// Starts from an empty list instead of the one given to StartEdit, so earlier entries
			// are not carried into the result.
			var propertiesList = new List<IProperty>();

			var properties = new WindowsControlTypeProperties(propertiesList);

			properties.WindowsControlType = _control.WindowsControlType;

			return propertiesList;
		}
	}

	class WindowsControlTypeCheckBoxUserControl : ButtonPropertiesUserControl
	{
		private System.ComponentModel.IContainer components = null;

		private WindowsControlTypeUserControl _windowsControlTypeChooser;
		private System.Windows.Forms.Label label1;

		internal WindowsControlTypeCheckBoxUserControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The chooser cannot show None: setting None selects gaze selection instead.
		/// </summary>
		internal VSCommunicatorLib.WindowsControlType WindowsControlType
		{
			get { return _windowsControlTypeChooser.WindowsControlType; }
			set { _windowsControlTypeChooser.WindowsControlType = value; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowsControlTypeCheckBoxUserControl));
			this._windowsControlTypeChooser = new LanriNia.Communicator.CoreSettings.EyeTracking.WindowsControl.WindowsControlTypeUserControl();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _windowsControlTypeChooser
			// 
			resources.ApplyResources(this._windowsControlTypeChooser, "_windowsControlTypeChooser");
			this._windowsControlTypeChooser.Name = "_windowsControlTypeChooser";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// WindowsControlTypeCheckBoxUserControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label1);
			this.Controls.Add(this._windowsControlTypeChooser);
			this.Name = "WindowsControlTypeCheckBoxUserControl";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
