/*
 * Dialog holding one numeric up-down box for a picture size, exposed as the int PictureSize.
 * InitializeComponent limits the box to the range 10 through 1000 and starts it at 50.
 */
#region

using System;
using System.Windows.Forms;
using LanriNia.Communicator.MessageWindow.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;

#endregion

namespace LanriNia.Communicator.MessageWindow.Dialogs
{
    public class PictureSizeActionDialog : CommandDialog
    {
        public PictureSizeActionDialog() { InitializeComponent(); }
        /// <summary>
        /// The getter converts the decimal value with Convert.ToInt32. The setter assigns directly,
        /// and NumericUpDown throws ArgumentOutOfRangeException for a value outside 10 to 1000,
        /// such as 5.
        /// </summary>
        public int PictureSize
        {
            get
            {
                return Convert.ToInt32(_pictureSizeNumBox.Value);
            }
            set
            {
                _pictureSizeNumBox.Value = value;
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureSizeActionDialog));
            this._pictureSizeNumBox = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._pictureSizeNumBox)).BeginInit();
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
            // _pictureSizeNumBox
            // 
            resources.ApplyResources(this._pictureSizeNumBox, "_pictureSizeNumBox");
            this._pictureSizeNumBox.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._pictureSizeNumBox.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._pictureSizeNumBox.Name = "_pictureSizeNumBox";
            this._pictureSizeNumBox.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // PictureSizeActionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pictureSizeNumBox);
            this.Controls.Add(this.label2);
            this.Name = "PictureSizeActionDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this._pictureSizeNumBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this._pictureSizeNumBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// components is never assigned, so it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private NumericUpDown _pictureSizeNumBox;
        private Label label2;

    }
}
