/*
 * A modal dialog, built on CommandDialog, that collects a direction and a pixel distance for a
 * window move. The constructor builds four radio buttons and a numeric box, then selects the radio
 * for the previous direction and loads the previous distance, so the dialog reopens with the last
 * settings. Callers read Direction and Distance once the dialog closes.
 */
using System;
using LanriNia.Communicator.Desktop.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.Win32;
using LanriNia.Communicator.PluginUtilities;
using System.Windows.Forms;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Desktop
{
    /// <summary>
    ///     This dialog lets the user choose the direction and the distance
    ///     in pixels that a window is moved by the move window command.
    /// </summary>
    public class MoveWindowDialog :
        CommandDialog
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.RadioButton _upRadio;
        private System.Windows.Forms.RadioButton _rightRadio;
        private System.Windows.Forms.RadioButton _downRadio;
        private System.Windows.Forms.RadioButton _leftRadio;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown _distanceNumber;

        /// <summary>
        /// The distance to move expressed in pixels
        /// </summary>
        public int Distance
        {
            get
            {
                // The numeric box allows only whole values from 1 to 1000, so the decimal converts
                // to an int in that range without rounding.
                return Convert.ToInt32(_distanceNumber.Value);
            }
        }

        /// <summary>
        /// The direction we are moving.
        /// </summary>
        public MoveWindowCommand.Direction Direction
        {
            get
            {
                if (_upRadio.Checked)
                {
                    return MoveWindowCommand.Direction.up;
                }
                else if (_downRadio.Checked)
                {
                    return MoveWindowCommand.Direction.down;
                }
                else if (_leftRadio.Checked)
                {
                    return MoveWindowCommand.Direction.left;
                }
                else // must be right
                {
                    // Right is the result whenever up, down and left are all unchecked.
                    return MoveWindowCommand.Direction.right;
                }
            }
        }


        /// <summary>
        /// Create the dialog with the previous settings.
        /// </summary>
        /// <param name="prevDirection">The previous direction</param>
        /// <param name="prevDistance">The previous distance to move.</param>
        public MoveWindowDialog(MoveWindowCommand.Direction prevDirection,
                                int prevDistance)
        {
            InitializeComponent();

            // There is no case for up because InitializeComponent already checks _upRadio.
            // Checking another radio in the same container clears it, so up stays selected only
            // when the previous direction was up.
            switch (prevDirection)
            {
                case MoveWindowCommand.Direction.left: 
                    _leftRadio.Checked = true;
                    break;
                case MoveWindowCommand.Direction.right:
                    _rightRadio.Checked = true;
                    break;
                case MoveWindowCommand.Direction.down:
                    _downRadio.Checked = true;
                    break;
            }

            // NumericUpDown rejects values outside Minimum and Maximum with an
            // ArgumentOutOfRangeException, so prevDistance must be between 1 and 1000. For
            // example, 0 throws and 1000 is accepted.
            _distanceNumber.Value = prevDistance;
        }
        
        /// <summary>
        /// This disposes of the dialog
        /// </summary>
        /// <param name="disposing">done </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Do the normal child window method for creating a window.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoveWindowDialog));
            this._upRadio = new System.Windows.Forms.RadioButton();
            this._rightRadio = new System.Windows.Forms.RadioButton();
            this._downRadio = new System.Windows.Forms.RadioButton();
            this._leftRadio = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._distanceNumber = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this._distanceNumber)).BeginInit();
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
            // _upRadio
            // 
            this._upRadio.Checked = true;
            resources.ApplyResources(this._upRadio, "_upRadio");
            this._upRadio.Name = "_upRadio";
            this._upRadio.TabStop = true;
            this._upRadio.UseVisualStyleBackColor = true;
            // 
            // _rightRadio
            // 
            resources.ApplyResources(this._rightRadio, "_rightRadio");
            this._rightRadio.Name = "_rightRadio";
            this._rightRadio.TabStop = true;
            this._rightRadio.UseVisualStyleBackColor = true;
            // 
            // _downRadio
            // 
            resources.ApplyResources(this._downRadio, "_downRadio");
            this._downRadio.Name = "_downRadio";
            this._downRadio.TabStop = true;
            this._downRadio.UseVisualStyleBackColor = true;
            // 
            // _leftRadio
            // 
            resources.ApplyResources(this._leftRadio, "_leftRadio");
            this._leftRadio.Name = "_leftRadio";
            this._leftRadio.TabStop = true;
            this._leftRadio.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // _distanceNumber
            // 
            resources.ApplyResources(this._distanceNumber, "_distanceNumber");
            this._distanceNumber.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._distanceNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._distanceNumber.Name = "_distanceNumber";
            this._distanceNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // MoveWindowDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._distanceNumber);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._leftRadio);
            this.Controls.Add(this._downRadio);
            this.Controls.Add(this._rightRadio);
            this.Controls.Add(this._upRadio);
            this.Name = "MoveWindowDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._upRadio, 0);
            this.Controls.SetChildIndex(this._rightRadio, 0);
            this.Controls.SetChildIndex(this._downRadio, 0);
            this.Controls.SetChildIndex(this._leftRadio, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this._distanceNumber, 0);
            ((System.ComponentModel.ISupportInitialize)(this._distanceNumber)).EndInit();
            this.ResumeLayout(false);

        }


    }
}
