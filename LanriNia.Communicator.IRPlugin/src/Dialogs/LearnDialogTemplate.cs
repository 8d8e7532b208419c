/*
 * Base for OK/cancel dialogs that shows an intro label above a white-backed border panel holding a
 * device picture and a content panel; derived dialogs reach all four through the protected fields.
 */
using System.Windows.Forms;

namespace LanriNia.Communicator.IRPlugin.Dialogs
{
    public class LearnDialogTemplate : Utilities.Forms.OKCancleDialog
    {
        protected Label _introTextLabel;
        protected PictureBox _devicePictureBox;
        protected Panel _contentPanel;
        protected Panel _borderPanel;
        private System.ComponentModel.IContainer components;

        #region Construction ////////////


        public LearnDialogTemplate()
        {
            InitializeComponent();
        }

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

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The SetChildIndex calls put the label and both dialog buttons in front of the border
        /// panel in the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LearnDialogTemplate));
            this._introTextLabel = new System.Windows.Forms.Label();
            this._devicePictureBox = new System.Windows.Forms.PictureBox();
            this._contentPanel = new System.Windows.Forms.Panel();
            this._borderPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this._devicePictureBox)).BeginInit();
            this._borderPanel.SuspendLayout();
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
            // _introTextLabel
            // 
            resources.ApplyResources(this._introTextLabel, "_introTextLabel");
            this._introTextLabel.Name = "_introTextLabel";
            // 
            // _devicePictureBox
            // 
            this._devicePictureBox.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this._devicePictureBox, "_devicePictureBox");
            this._devicePictureBox.Name = "_devicePictureBox";
            this._devicePictureBox.TabStop = false;
            // 
            // _contentPanel
            // 
            this._contentPanel.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this._contentPanel, "_contentPanel");
            this._contentPanel.Name = "_contentPanel";
            // 
            // _borderPanel
            // 
            this._borderPanel.BackColor = System.Drawing.Color.White;
            this._borderPanel.Controls.Add(this._devicePictureBox);
            this._borderPanel.Controls.Add(this._contentPanel);
            resources.ApplyResources(this._borderPanel, "_borderPanel");
            this._borderPanel.Name = "_borderPanel";
            // 
            // LearnDialogTemplate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._introTextLabel);
            this.Controls.Add(this._borderPanel);
            this.Name = "LearnDialogTemplate";
            this.Controls.SetChildIndex(this._borderPanel, 0);
            this.Controls.SetChildIndex(this._introTextLabel, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this._devicePictureBox)).EndInit();
            this._borderPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
