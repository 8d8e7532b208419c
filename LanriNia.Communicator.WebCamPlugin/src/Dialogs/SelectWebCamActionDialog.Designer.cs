using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanriNia.Communicator.WebCamPlugin.Dialogs
{
    partial class SelectWebCamActionDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectWebCamActionDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.radioAsListed = new System.Windows.Forms.RadioButton();
            this.radioByName = new System.Windows.Forms.RadioButton();
            this.comboDevices = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // radioAsListed
            // 
            resources.ApplyResources(this.radioAsListed, "radioAsListed");
            this.radioAsListed.Name = "radioAsListed";
            this.radioAsListed.TabStop = true;
            this.radioAsListed.UseVisualStyleBackColor = true;
            // 
            // radioByName
            // 
            resources.ApplyResources(this.radioByName, "radioByName");
            this.radioByName.Name = "radioByName";
            this.radioByName.TabStop = true;
            this.radioByName.UseVisualStyleBackColor = true;
            this.radioByName.CheckedChanged += new System.EventHandler(this.radioByName_CheckedChanged);
            // 
            // comboDevices
            // 
            this.comboDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDevices.FormattingEnabled = true;
            resources.ApplyResources(this.comboDevices, "comboDevices");
            this.comboDevices.Name = "comboDevices";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboDevices);
            this.Controls.Add(this.radioByName);
            this.Controls.Add(this.radioAsListed);
            this.Controls.Add(this.label1);
            this.Name = "SelectWebCamActionDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.radioAsListed, 0);
            this.Controls.SetChildIndex(this.radioByName, 0);
            this.Controls.SetChildIndex(this.comboDevices, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioAsListed;
        private System.Windows.Forms.RadioButton radioByName;
        private System.Windows.Forms.ComboBox comboDevices;
    }
}
