/*
 * Dialog that lets the user pick one of eight actions defined on ManageCommunicatorCommand and a
 * distance from 1 to 1000. The constructor first builds the controls, then checks the radio button
 * for the previous action and loads the previous distance. After the dialog closes, the caller
 * reads the Action and Distance properties. All the radio buttons sit directly on the form, so
 * checking one clears the others.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.Desktop
{
	/// <summary>
	/// Summary description for ManageCommunicatorDialog.
	/// </summary>
	public class ManageCommunicotorDialog : CommandDialog
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton _leftRadio;
		private System.Windows.Forms.RadioButton _downRadio;
		private System.Windows.Forms.RadioButton _rightRadio;
		private System.Windows.Forms.RadioButton _upRadio;
		private System.Windows.Forms.RadioButton _minimizeRadio;
		private System.Windows.Forms.RadioButton _toggleRadio;
		private System.Windows.Forms.RadioButton _applyRadio;
		private System.Windows.Forms.RadioButton _decorateRadio;
		private System.Windows.Forms.Label label4;
		private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider1;
		private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider2;
		private System.Windows.Forms.NumericUpDown _distanceNumeric;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public int Distance
		{
			get
			{
				// Convert.ToInt32 rounds the decimal value to the nearest integer, and
				// InitializeComponent limits the control to the range 1 to 1000.
				return Convert.ToInt32(this._distanceNumeric.Value);
			}
		}

		public ManageCommunicatorCommand.Action Action
		{
			get
			{
				// The buttons are tested in a fixed order, and if none of the first seven is
				// checked, decorate is returned.
				if ( this._upRadio.Checked )
					return ManageCommunicatorCommand.Action.up;
				if ( this._downRadio.Checked )
					return ManageCommunicatorCommand.Action.down;
				if ( this._leftRadio.Checked )
					return ManageCommunicatorCommand.Action.left;
				if ( this._rightRadio.Checked )
					return ManageCommunicatorCommand.Action.right;
				if ( this._minimizeRadio.Checked )
					return ManageCommunicatorCommand.Action.minimize;
				if ( this._toggleRadio.Checked )
					return ManageCommunicatorCommand.Action.toggle;
				if ( this._applyRadio.Checked )
					return ManageCommunicatorCommand.Action.apply;
				return ManageCommunicatorCommand.Action.decorate;
			}
		}

		public ManageCommunicotorDialog(ManageCommunicatorCommand.Action prevAction, int prevDistance)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// There is no case for up because InitializeComponent already checks _upRadio, so up,
			// or a value that matches no case, keeps that default selection.
			switch ( prevAction )
			{
				case ManageCommunicatorCommand.Action.left:
					this._leftRadio.Checked = true;
					break;
				case ManageCommunicatorCommand.Action.right:
					this._rightRadio.Checked = true;
					break;
				case ManageCommunicatorCommand.Action.down:
					this._downRadio.Checked = true;
					break;
				case ManageCommunicatorCommand.Action.minimize:
					this._minimizeRadio.Checked = true;
					break;
				case ManageCommunicatorCommand.Action.toggle:
					this._toggleRadio.Checked = true;
					break;
				case ManageCommunicatorCommand.Action.apply:
					this._applyRadio.Checked = true;
					break;
				case ManageCommunicatorCommand.Action.decorate:
					this._decorateRadio.Checked = true;
					break;
			}
			// The NumericUpDown setter throws ArgumentOutOfRangeException for values outside its
			// Minimum and Maximum, so prevDistance must lie between 1 and 1000.
			this._distanceNumeric.Value = prevDistance;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManageCommunicotorDialog));
			this.label1 = new System.Windows.Forms.Label();
			this._leftRadio = new System.Windows.Forms.RadioButton();
			this._downRadio = new System.Windows.Forms.RadioButton();
			this._rightRadio = new System.Windows.Forms.RadioButton();
			this._upRadio = new System.Windows.Forms.RadioButton();
			this._minimizeRadio = new System.Windows.Forms.RadioButton();
			this._toggleRadio = new System.Windows.Forms.RadioButton();
			this._applyRadio = new System.Windows.Forms.RadioButton();
			this._decorateRadio = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.labelWithDivider1 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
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
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// _leftRadio
			// 
			resources.ApplyResources(this._leftRadio, "_leftRadio");
			this._leftRadio.Name = "_leftRadio";
			this._leftRadio.TabStop = true;
			this._leftRadio.UseVisualStyleBackColor = true;
			// 
			// _downRadio
			// 
			resources.ApplyResources(this._downRadio, "_downRadio");
			this._downRadio.Name = "_downRadio";
			this._downRadio.TabStop = true;
			this._downRadio.UseVisualStyleBackColor = true;
			// 
			// _rightRadio
			// 
			resources.ApplyResources(this._rightRadio, "_rightRadio");
			this._rightRadio.Name = "_rightRadio";
			this._rightRadio.TabStop = true;
			this._rightRadio.UseVisualStyleBackColor = true;
			// 
			// _upRadio
			// 
			this._upRadio.Checked = true;
			resources.ApplyResources(this._upRadio, "_upRadio");
			this._upRadio.Name = "_upRadio";
			this._upRadio.TabStop = true;
			this._upRadio.UseVisualStyleBackColor = true;
			// 
			// _minimizeRadio
			// 
			resources.ApplyResources(this._minimizeRadio, "_minimizeRadio");
			this._minimizeRadio.Name = "_minimizeRadio";
			this._minimizeRadio.TabStop = true;
			this._minimizeRadio.UseVisualStyleBackColor = true;
			// 
			// _toggleRadio
			// 
			resources.ApplyResources(this._toggleRadio, "_toggleRadio");
			this._toggleRadio.Name = "_toggleRadio";
			this._toggleRadio.TabStop = true;
			this._toggleRadio.UseVisualStyleBackColor = true;
			// 
			// _applyRadio
			// 
			resources.ApplyResources(this._applyRadio, "_applyRadio");
			this._applyRadio.Name = "_applyRadio";
			this._applyRadio.TabStop = true;
			this._applyRadio.UseVisualStyleBackColor = true;
			// 
			// _decorateRadio
			// 
			resources.ApplyResources(this._decorateRadio, "_decorateRadio");
			this._decorateRadio.Name = "_decorateRadio";
			this._decorateRadio.TabStop = true;
			this._decorateRadio.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// labelWithDivider1
			// 
			this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelWithDivider1.Gap = 10;
			resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
			this.labelWithDivider1.Name = "labelWithDivider1";
			// 
			// labelWithDivider2
			// 
			this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelWithDivider2.Gap = 10;
			resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
			this.labelWithDivider2.Name = "labelWithDivider2";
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
			// ManageCommunicotorDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._distanceNumeric);
			this.Controls.Add(this.labelWithDivider2);
			this.Controls.Add(this.labelWithDivider1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this._decorateRadio);
			this.Controls.Add(this._applyRadio);
			this.Controls.Add(this._toggleRadio);
			this.Controls.Add(this._minimizeRadio);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._leftRadio);
			this.Controls.Add(this._downRadio);
			this.Controls.Add(this._rightRadio);
			this.Controls.Add(this._upRadio);
			this.Name = "ManageCommunicotorDialog";
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this._upRadio, 0);
			this.Controls.SetChildIndex(this._rightRadio, 0);
			this.Controls.SetChildIndex(this._downRadio, 0);
			this.Controls.SetChildIndex(this._leftRadio, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this._minimizeRadio, 0);
			this.Controls.SetChildIndex(this._toggleRadio, 0);
			this.Controls.SetChildIndex(this._applyRadio, 0);
			this.Controls.SetChildIndex(this._decorateRadio, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			this.Controls.SetChildIndex(this.labelWithDivider1, 0);
			this.Controls.SetChildIndex(this.labelWithDivider2, 0);
			this.Controls.SetChildIndex(this._distanceNumeric, 0);
			((System.ComponentModel.ISupportInitialize)(this._distanceNumeric)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
