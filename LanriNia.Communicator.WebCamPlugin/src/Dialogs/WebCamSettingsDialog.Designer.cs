using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanriNia.Communicator.WebCamPlugin.Dialogs
{
    partial class WebCamSettingsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebCamSettingsDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.radioFirstFound = new System.Windows.Forms.RadioButton();
            this.radioSelectedCam = new System.Windows.Forms.RadioButton();
            this.comboDevices = new System.Windows.Forms.ComboBox();
            this._maxResolutionCheckBox = new System.Windows.Forms.CheckBox();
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
            // radioFirstFound
            // 
            resources.ApplyResources(this.radioFirstFound, "radioFirstFound");
            this.radioFirstFound.Name = "radioFirstFound";
            this.radioFirstFound.TabStop = true;
            this.radioFirstFound.UseVisualStyleBackColor = true;
            // 
            // radioSelectedCam
            // 
            resources.ApplyResources(this.radioSelectedCam, "radioSelectedCam");
            this.radioSelectedCam.Name = "radioSelectedCam";
            this.radioSelectedCam.TabStop = true;
            this.radioSelectedCam.UseVisualStyleBackColor = true;
            this.radioSelectedCam.CheckedChanged += new System.EventHandler(this.radioSelectedCam_CheckedChanged);
            // 
            // comboDevices
            // 
            this.comboDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDevices.FormattingEnabled = true;
            resources.ApplyResources(this.comboDevices, "comboDevices");
            this.comboDevices.Name = "comboDevices";
            // 
            // _maxResolutionCheckBox
            // 
            resources.ApplyResources(this._maxResolutionCheckBox, "_maxResolutionCheckBox");
            this._maxResolutionCheckBox.Name = "_maxResolutionCheckBox";
            this._maxResolutionCheckBox.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._maxResolutionCheckBox);
            this.Controls.Add(this.comboDevices);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioFirstFound);
            this.Controls.Add(this.radioSelectedCam);
            this.Name = "WebCamSettingsDialog";
            this.Controls.SetChildIndex(this.radioSelectedCam, 0);
            this.Controls.SetChildIndex(this.radioFirstFound, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.comboDevices, 0);
            this.Controls.SetChildIndex(this._maxResolutionCheckBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioFirstFound;
        private System.Windows.Forms.RadioButton radioSelectedCam;
        private System.Windows.Forms.ComboBox comboDevices;
        private System.Windows.Forms.CheckBox _maxResolutionCheckBox;
    }
}
