/*
 * Dialog that offers eight compass directions as radio buttons, a distance from 1 to 1000 and a
 * checkbox for continuous movement, and MoveMouseCommand uses it to edit its properties. The
 * constructor builds the controls and then loads the values passed in. After the dialog closes,
 * the caller reads Direction, Distance and Continuously. The designer code checks no direction
 * button, so the constructor's switch alone sets the first selection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.Desktop
{
	/// <summary>
	/// Summary description for MoveMouseDialog.
	/// </summary>
	public class MoveMouseDialog : CommandDialog
	{
		private System.Windows.Forms.RadioButton _nRadio;
		private System.Windows.Forms.RadioButton _enRadio;
		private System.Windows.Forms.RadioButton _eRadio;
		private System.Windows.Forms.RadioButton _seRadio;
		private System.Windows.Forms.RadioButton _sRadio;
		private System.Windows.Forms.RadioButton _wsRadio;
		private System.Windows.Forms.RadioButton _wRadio;
		private System.Windows.Forms.RadioButton _nwRadio;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox _continupouslyCheck;
		private System.Windows.Forms.NumericUpDown _distanceNumeric;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MoveMouseCommand.Direction Direction
		{
			get
			{
				// Buttons are tested in the order of the Direction enum, and when none of the
				// first seven is checked, SE is returned.
				if ( this._eRadio.Checked )
					return MoveMouseCommand.Direction.E;
				if ( this._enRadio.Checked )
					return MoveMouseCommand.Direction.EN;
				if ( this._nRadio.Checked )
					return MoveMouseCommand.Direction.N;
				if ( this._nwRadio.Checked )
					return MoveMouseCommand.Direction.NW;
				if ( this._wRadio.Checked )
					return MoveMouseCommand.Direction.W;
				if ( this._wsRadio.Checked )
					return MoveMouseCommand.Direction.WS;
				if ( this._sRadio.Checked )
					return MoveMouseCommand.Direction.S;
				return MoveMouseCommand.Direction.SE;
			}
		}

		public int Distance
		{
			get
			{
				// Convert.ToInt32 rounds the decimal value, and InitializeComponent limits the
				// control to the range 1 to 1000.
				return Convert.ToInt32(this._distanceNumeric.Value);
			}
		}

		public bool Continuously
		{
			get
			{
				return this._continupouslyCheck.Checked;
			}
		}

		public MoveMouseDialog(MoveMouseCommand.Direction direction, int distance, bool continuously)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			switch ( direction)
			{
				case MoveMouseCommand.Direction.E:
					this._eRadio.Checked = true;
					break;
				case MoveMouseCommand.Direction.EN:
					this._enRadio.Checked = true;
					break;
				case MoveMouseCommand.Direction.N:
					this._nRadio.Checked = true;
					break;
				case MoveMouseCommand.Direction.NW:
					this._nwRadio.Checked = true;
					break;
				case MoveMouseCommand.Direction.W:
					this._wRadio.Checked = true;
					break;
				case MoveMouseCommand.Direction.WS:
					this._wsRadio.Checked = true;
					break;
				case MoveMouseCommand.Direction.S:
					this._sRadio.Checked = true;
					break;
				case MoveMouseCommand.Direction.SE:
					this._seRadio.Checked = true;
					break;
				// none, or any number with no matching member that ParseDirection passed through,
				// falls back to N.
				default:
					this._nRadio.Checked = true;
					break;
			}
			// The NumericUpDown setter throws for values out of range, so distance must lie
			// between 1 and 1000. This line and the next replace the designer defaults of a
			// distance of 1 and a checked box.
			this._distanceNumeric.Value = distance;
			this._continupouslyCheck.Checked = continuously;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoveMouseDialog));
			this._nRadio = new System.Windows.Forms.RadioButton();
			this._enRadio = new System.Windows.Forms.RadioButton();
			this._eRadio = new System.Windows.Forms.RadioButton();
			this._seRadio = new System.Windows.Forms.RadioButton();
			this._sRadio = new System.Windows.Forms.RadioButton();
			this._wsRadio = new System.Windows.Forms.RadioButton();
			this._wRadio = new System.Windows.Forms.RadioButton();
			this._nwRadio = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this._continupouslyCheck = new System.Windows.Forms.CheckBox();
			this._distanceNumeric = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this._distanceNumeric)).BeginInit();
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
			// _nRadio
			// 
			resources.ApplyResources(this._nRadio, "_nRadio");
			this._nRadio.Name = "_nRadio";
			this._nRadio.TabStop = true;
			this._nRadio.UseVisualStyleBackColor = true;
			// 
			// _enRadio
			// 
			resources.ApplyResources(this._enRadio, "_enRadio");
			this._enRadio.Name = "_enRadio";
			this._enRadio.TabStop = true;
			this._enRadio.UseVisualStyleBackColor = true;
			// 
			// _eRadio
			// 
			resources.ApplyResources(this._eRadio, "_eRadio");
			this._eRadio.Name = "_eRadio";
			this._eRadio.TabStop = true;
			this._eRadio.UseVisualStyleBackColor = true;
			// 
			// _seRadio
			// 
			resources.ApplyResources(this._seRadio, "_seRadio");
			this._seRadio.Name = "_seRadio";
			this._seRadio.TabStop = true;
			this._seRadio.UseVisualStyleBackColor = true;
			// 
			// _sRadio
			// 
			resources.ApplyResources(this._sRadio, "_sRadio");
			this._sRadio.Name = "_sRadio";
			this._sRadio.TabStop = true;
			this._sRadio.UseVisualStyleBackColor = true;
			// 
			// _wsRadio
			// 
			resources.ApplyResources(this._wsRadio, "_wsRadio");
			this._wsRadio.Name = "_wsRadio";
			this._wsRadio.TabStop = true;
			this._wsRadio.UseVisualStyleBackColor = true;
			// 
			// _wRadio
			// 
			resources.ApplyResources(this._wRadio, "_wRadio");
			this._wRadio.Name = "_wRadio";
			this._wRadio.TabStop = true;
			this._wRadio.UseVisualStyleBackColor = true;
			// 
			// _nwRadio
			// 
			resources.ApplyResources(this._nwRadio, "_nwRadio");
			this._nwRadio.Name = "_nwRadio";
			this._nwRadio.TabStop = true;
			this._nwRadio.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// _continupouslyCheck
			// 
			this._continupouslyCheck.Checked = true;
			this._continupouslyCheck.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this._continupouslyCheck, "_continupouslyCheck");
			this._continupouslyCheck.Name = "_continupouslyCheck";
			this._continupouslyCheck.UseVisualStyleBackColor = true;
			// 
			// _distanceNumeric
			// 
			resources.ApplyResources(this._distanceNumeric, "_distanceNumeric");
			this._distanceNumeric.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this._distanceNumeric.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this._distanceNumeric.Name = "_distanceNumeric";
			this._distanceNumeric.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// MoveMouseDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._distanceNumeric);
			this.Controls.Add(this._continupouslyCheck);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._nwRadio);
			this.Controls.Add(this._wRadio);
			this.Controls.Add(this._wsRadio);
			this.Controls.Add(this._sRadio);
			this.Controls.Add(this._seRadio);
			this.Controls.Add(this._eRadio);
			this.Controls.Add(this._enRadio);
			this.Controls.Add(this._nRadio);
			this.Name = "MoveMouseDialog";
			this.Controls.SetChildIndex(this._nRadio, 0);
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this._enRadio, 0);
			this.Controls.SetChildIndex(this._eRadio, 0);
			this.Controls.SetChildIndex(this._seRadio, 0);
			this.Controls.SetChildIndex(this._sRadio, 0);
			this.Controls.SetChildIndex(this._wsRadio, 0);
			this.Controls.SetChildIndex(this._wRadio, 0);
			this.Controls.SetChildIndex(this._nwRadio, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this._continupouslyCheck, 0);
			this.Controls.SetChildIndex(this._distanceNumeric, 0);
			((System.ComponentModel.ISupportInitialize)(this._distanceNumeric)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
