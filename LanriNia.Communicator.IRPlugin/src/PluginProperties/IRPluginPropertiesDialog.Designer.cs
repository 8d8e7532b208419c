using LanriNia.Communicator.PluginUtilities.Forms;
using System;

namespace LanriNia.Communicator.IRPlugin.PluginProperties
{
    public partial class IRPluginPropertiesDialog : PluginPropertiesDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( IRPluginPropertiesDialog ) );
            this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._unrecordedBackgroundColorCheckBox = new System.Windows.Forms.CheckBox();
            this._unrecordedBorderColorCheckBox = new System.Windows.Forms.CheckBox();
            this._unrecordedTextColorCheckBox = new System.Windows.Forms.CheckBox();
            this._unrecordedBackgroundColorButton = new System.Windows.Forms.Button();
            this._unrecordedBorderColorButton = new System.Windows.Forms.Button();
            this._unrecordedTextColorButton = new System.Windows.Forms.Button();
            this._disabledTextColorButton = new System.Windows.Forms.Button();
            this._disabledBorderColorButton = new System.Windows.Forms.Button();
            this._disabledBorderColorCheckBox = new System.Windows.Forms.CheckBox();
            this._disabledBackgroundColorCheckBox = new System.Windows.Forms.CheckBox();
            this._disabledTextColorCheckBox = new System.Windows.Forms.CheckBox();
            this._disabledBackgroundColorButton = new System.Windows.Forms.Button();
            this.labelWithDivider4 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._multiCmdBackgroundColorCheckBox = new System.Windows.Forms.CheckBox();
            this._multiCmdBackgroundColorButton = new System.Windows.Forms.Button();
            this._multiCmdBorderColorCheckBox = new System.Windows.Forms.CheckBox();
            this._multiCmdBorderColorButton = new System.Windows.Forms.Button();
            this._multiCmdTextColorCheckBox = new System.Windows.Forms.CheckBox();
            this._multiCmdTextColorButton = new System.Windows.Forms.Button();
            this.labelWithDivider5 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._selectedRemoteBackgroundColorCheckBox = new System.Windows.Forms.CheckBox();
            this._selectedRemoteBackgroundColorButton = new System.Windows.Forms.Button();
            this._selectedRemoteBorderColorCheckBox = new System.Windows.Forms.CheckBox();
            this._selectedRemoteBorderColorButton = new System.Windows.Forms.Button();
            this._selectedRemoteTextColorCheckBox = new System.Windows.Forms.CheckBox();
            this._selectedRemoteTextColorButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelWithDivider1
            // 
            resources.ApplyResources( this.labelWithDivider1, "labelWithDivider1" );
            // 
            // _applyToAllRB
            // 
            resources.ApplyResources( this._applyToAllRB, "_applyToAllRB" );
            // 
            // _applyIndividualRB
            // 
            resources.ApplyResources( this._applyIndividualRB, "_applyIndividualRB" );
            // 
            // _cancelButton
            // 
            resources.ApplyResources( this._cancelButton, "_cancelButton" );
            // 
            // _okButton
            // 
            resources.ApplyResources( this._okButton, "_okButton" );
            // 
            // labelWithDivider2
            // 
            this.labelWithDivider2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelWithDivider2.Gap = 10;
            resources.ApplyResources( this.labelWithDivider2, "labelWithDivider2" );
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // labelWithDivider3
            // 
            this.labelWithDivider3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelWithDivider3.Gap = 10;
            resources.ApplyResources( this.labelWithDivider3, "labelWithDivider3" );
            this.labelWithDivider3.Name = "labelWithDivider3";
            // 
            // _unrecordedBackgroundColorCheckBox
            // 
            resources.ApplyResources( this._unrecordedBackgroundColorCheckBox, "_unrecordedBackgroundColorCheckBox" );
            this._unrecordedBackgroundColorCheckBox.Name = "_unrecordedBackgroundColorCheckBox";
            this._unrecordedBackgroundColorCheckBox.UseVisualStyleBackColor = true;
            this._unrecordedBackgroundColorCheckBox.CheckedChanged += new System.EventHandler( this._unrecordedBackgroundColorCheckBox_CheckedChanged );
            // 
            // _unrecordedBorderColorCheckBox
            // 
            resources.ApplyResources( this._unrecordedBorderColorCheckBox, "_unrecordedBorderColorCheckBox" );
            this._unrecordedBorderColorCheckBox.Name = "_unrecordedBorderColorCheckBox";
            this._unrecordedBorderColorCheckBox.UseVisualStyleBackColor = true;
            this._unrecordedBorderColorCheckBox.CheckedChanged += new System.EventHandler( this._unrecordedBorderColorCheckBox_CheckedChanged );
            // 
            // _unrecordedTextColorCheckBox
            // 
            resources.ApplyResources( this._unrecordedTextColorCheckBox, "_unrecordedTextColorCheckBox" );
            this._unrecordedTextColorCheckBox.Name = "_unrecordedTextColorCheckBox";
            this._unrecordedTextColorCheckBox.UseVisualStyleBackColor = true;
            this._unrecordedTextColorCheckBox.CheckedChanged += new System.EventHandler( this._unrecordedTextColorCheckBox_CheckedChanged );
            // 
            // _unrecordedBackgroundColorButton
            // 
            resources.ApplyResources( this._unrecordedBackgroundColorButton, "_unrecordedBackgroundColorButton" );
            this._unrecordedBackgroundColorButton.Name = "_unrecordedBackgroundColorButton";
            this._unrecordedBackgroundColorButton.UseVisualStyleBackColor = true;
            this._unrecordedBackgroundColorButton.Click += new System.EventHandler( this._unrecordedBackgroundColorButton_Click );
            // 
            // _unrecordedBorderColorButton
            // 
            resources.ApplyResources( this._unrecordedBorderColorButton, "_unrecordedBorderColorButton" );
            this._unrecordedBorderColorButton.Name = "_unrecordedBorderColorButton";
            this._unrecordedBorderColorButton.UseVisualStyleBackColor = true;
            this._unrecordedBorderColorButton.Click += new System.EventHandler( this._unrecordedBorderColorButton_Click );
            // 
            // _unrecordedTextColorButton
            // 
            resources.ApplyResources( this._unrecordedTextColorButton, "_unrecordedTextColorButton" );
            this._unrecordedTextColorButton.Name = "_unrecordedTextColorButton";
            this._unrecordedTextColorButton.UseVisualStyleBackColor = true;
            this._unrecordedTextColorButton.Click += new System.EventHandler( this._unrecordedTextColorButton_Click );
            // 
            // _disabledTextColorButton
            // 
            resources.ApplyResources( this._disabledTextColorButton, "_disabledTextColorButton" );
            this._disabledTextColorButton.Name = "_disabledTextColorButton";
            this._disabledTextColorButton.UseVisualStyleBackColor = true;
            this._disabledTextColorButton.Click += new System.EventHandler( this._disabledTextColorButton_Click );
            // 
            // _disabledBorderColorButton
            // 
            resources.ApplyResources( this._disabledBorderColorButton, "_disabledBorderColorButton" );
            this._disabledBorderColorButton.Name = "_disabledBorderColorButton";
            this._disabledBorderColorButton.UseVisualStyleBackColor = true;
            this._disabledBorderColorButton.Click += new System.EventHandler( this._disabledBorderColorButton_Click );
            // 
            // _disabledBorderColorCheckBox
            // 
            resources.ApplyResources( this._disabledBorderColorCheckBox, "_disabledBorderColorCheckBox" );
            this._disabledBorderColorCheckBox.Name = "_disabledBorderColorCheckBox";
            this._disabledBorderColorCheckBox.UseVisualStyleBackColor = true;
            this._disabledBorderColorCheckBox.CheckedChanged += new System.EventHandler( this._disabledBorderColorCheckBox_CheckedChanged );
            // 
            // _disabledBackgroundColorCheckBox
            // 
            resources.ApplyResources( this._disabledBackgroundColorCheckBox, "_disabledBackgroundColorCheckBox" );
            this._disabledBackgroundColorCheckBox.Name = "_disabledBackgroundColorCheckBox";
            this._disabledBackgroundColorCheckBox.UseVisualStyleBackColor = true;
            this._disabledBackgroundColorCheckBox.CheckedChanged += new System.EventHandler( this._disabledBackgroundColorCheckBox_CheckedChanged );
            // 
            // _disabledTextColorCheckBox
            // 
            resources.ApplyResources( this._disabledTextColorCheckBox, "_disabledTextColorCheckBox" );
            this._disabledTextColorCheckBox.Name = "_disabledTextColorCheckBox";
            this._disabledTextColorCheckBox.UseVisualStyleBackColor = true;
            this._disabledTextColorCheckBox.CheckedChanged += new System.EventHandler( this._disabledTextColorCheckBox_CheckedChanged );
            // 
            // _disabledBackgroundColorButton
            // 
            resources.ApplyResources( this._disabledBackgroundColorButton, "_disabledBackgroundColorButton" );
            this._disabledBackgroundColorButton.Name = "_disabledBackgroundColorButton";
            this._disabledBackgroundColorButton.UseVisualStyleBackColor = true;
            this._disabledBackgroundColorButton.Click += new System.EventHandler( this._disabledBackgroundColorButton_Click );
            // 
            // labelWithDivider4
            // 
            this.labelWithDivider4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelWithDivider4.Gap = 10;
            resources.ApplyResources( this.labelWithDivider4, "labelWithDivider4" );
            this.labelWithDivider4.Name = "labelWithDivider4";
            // 
            // _multiCmdBackgroundColorCheckBox
            // 
            resources.ApplyResources( this._multiCmdBackgroundColorCheckBox, "_multiCmdBackgroundColorCheckBox" );
            this._multiCmdBackgroundColorCheckBox.Name = "_multiCmdBackgroundColorCheckBox";
            this._multiCmdBackgroundColorCheckBox.UseVisualStyleBackColor = true;
            this._multiCmdBackgroundColorCheckBox.CheckedChanged += new System.EventHandler( this._multiCmdBackgroundColorCheckBox_CheckedChanged );
            // 
            // _multiCmdBackgroundColorButton
            // 
            resources.ApplyResources( this._multiCmdBackgroundColorButton, "_multiCmdBackgroundColorButton" );
            this._multiCmdBackgroundColorButton.Name = "_multiCmdBackgroundColorButton";
            this._multiCmdBackgroundColorButton.UseVisualStyleBackColor = true;
            this._multiCmdBackgroundColorButton.Click += new System.EventHandler( this._multiCmdBackgroundColorButton_Click );
            // 
            // _multiCmdBorderColorCheckBox
            // 
            resources.ApplyResources( this._multiCmdBorderColorCheckBox, "_multiCmdBorderColorCheckBox" );
            this._multiCmdBorderColorCheckBox.Name = "_multiCmdBorderColorCheckBox";
            this._multiCmdBorderColorCheckBox.UseVisualStyleBackColor = true;
            this._multiCmdBorderColorCheckBox.CheckedChanged += new System.EventHandler( this._multiCmdBorderColorCheckBox_CheckedChanged );
            // 
            // _multiCmdBorderColorButton
            // 
            resources.ApplyResources( this._multiCmdBorderColorButton, "_multiCmdBorderColorButton" );
            this._multiCmdBorderColorButton.Name = "_multiCmdBorderColorButton";
            this._multiCmdBorderColorButton.UseVisualStyleBackColor = true;
            this._multiCmdBorderColorButton.Click += new System.EventHandler( this._multiCmdBorderColorButton_Click );
            // 
            // _multiCmdTextColorCheckBox
            // 
            resources.ApplyResources( this._multiCmdTextColorCheckBox, "_multiCmdTextColorCheckBox" );
            this._multiCmdTextColorCheckBox.Name = "_multiCmdTextColorCheckBox";
            this._multiCmdTextColorCheckBox.UseVisualStyleBackColor = true;
            this._multiCmdTextColorCheckBox.CheckedChanged += new System.EventHandler( this._multiCmdTextColorCheckBox_CheckedChanged );
            // 
            // _multiCmdTextColorButton
            // 
            resources.ApplyResources( this._multiCmdTextColorButton, "_multiCmdTextColorButton" );
            this._multiCmdTextColorButton.Name = "_multiCmdTextColorButton";
            this._multiCmdTextColorButton.UseVisualStyleBackColor = true;
            this._multiCmdTextColorButton.Click += new System.EventHandler( this._multiCmdTextColorButton_Click );
            // 
            // labelWithDivider5
            // 
            this.labelWithDivider5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelWithDivider5.Gap = 10;
            resources.ApplyResources( this.labelWithDivider5, "labelWithDivider5" );
            this.labelWithDivider5.Name = "labelWithDivider5";
            // 
            // _selectedRemoteBackgroundColorCheckBox
            // 
            resources.ApplyResources( this._selectedRemoteBackgroundColorCheckBox, "_selectedRemoteBackgroundColorCheckBox" );
            this._selectedRemoteBackgroundColorCheckBox.Name = "_selectedRemoteBackgroundColorCheckBox";
            this._selectedRemoteBackgroundColorCheckBox.UseVisualStyleBackColor = true;
            this._selectedRemoteBackgroundColorCheckBox.CheckedChanged += new System.EventHandler( this._selectedRemoteBackgroundColorCheckBox_CheckedChanged );
            // 
            // _selectedRemoteBackgroundColorButton
            // 
            resources.ApplyResources( this._selectedRemoteBackgroundColorButton, "_selectedRemoteBackgroundColorButton" );
            this._selectedRemoteBackgroundColorButton.Name = "_selectedRemoteBackgroundColorButton";
            this._selectedRemoteBackgroundColorButton.UseVisualStyleBackColor = true;
            this._selectedRemoteBackgroundColorButton.Click += new System.EventHandler( this._selectedRemoteBackgroundColorButton_Click );
            // 
            // _selectedRemoteBorderColorCheckBox
            // 
            resources.ApplyResources( this._selectedRemoteBorderColorCheckBox, "_selectedRemoteBorderColorCheckBox" );
            this._selectedRemoteBorderColorCheckBox.Name = "_selectedRemoteBorderColorCheckBox";
            this._selectedRemoteBorderColorCheckBox.UseVisualStyleBackColor = true;
            this._selectedRemoteBorderColorCheckBox.CheckedChanged += new System.EventHandler( this._selectedRemoteBorderColorCheckBox_CheckedChanged );
            // 
            // _selectedRemoteBorderColorButton
            // 
            resources.ApplyResources( this._selectedRemoteBorderColorButton, "_selectedRemoteBorderColorButton" );
            this._selectedRemoteBorderColorButton.Name = "_selectedRemoteBorderColorButton";
            this._selectedRemoteBorderColorButton.UseVisualStyleBackColor = true;
            this._selectedRemoteBorderColorButton.Click += new System.EventHandler( this._selectedRemoteBorderColorButton_Click );
            // 
            // _selectedRemoteTextColorCheckBox
            // 
            resources.ApplyResources( this._selectedRemoteTextColorCheckBox, "_selectedRemoteTextColorCheckBox" );
            this._selectedRemoteTextColorCheckBox.Name = "_selectedRemoteTextColorCheckBox";
            this._selectedRemoteTextColorCheckBox.UseVisualStyleBackColor = true;
            this._selectedRemoteTextColorCheckBox.CheckedChanged += new System.EventHandler( this._selectedRemoteTextColorCheckBox_CheckedChanged );
            // 
            // _selectedRemoteTextColorButton
            // 
            resources.ApplyResources( this._selectedRemoteTextColorButton, "_selectedRemoteTextColorButton" );
            this._selectedRemoteTextColorButton.Name = "_selectedRemoteTextColorButton";
            this._selectedRemoteTextColorButton.UseVisualStyleBackColor = true;
            this._selectedRemoteTextColorButton.Click += new System.EventHandler( this._selectedRemoteTextColorButton_Click );
            // 
            // $this
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.labelWithDivider5 );
            this.Controls.Add( this._selectedRemoteBackgroundColorCheckBox );
            this.Controls.Add( this._selectedRemoteBackgroundColorButton );
            this.Controls.Add( this._selectedRemoteBorderColorCheckBox );
            this.Controls.Add( this._selectedRemoteBorderColorButton );
            this.Controls.Add( this._selectedRemoteTextColorCheckBox );
            this.Controls.Add( this._selectedRemoteTextColorButton );
            this.Controls.Add( this.labelWithDivider4 );
            this.Controls.Add( this._multiCmdBackgroundColorCheckBox );
            this.Controls.Add( this._multiCmdBackgroundColorButton );
            this.Controls.Add( this._multiCmdBorderColorCheckBox );
            this.Controls.Add( this._multiCmdBorderColorButton );
            this.Controls.Add( this._multiCmdTextColorCheckBox );
            this.Controls.Add( this._multiCmdTextColorButton );
            this.Controls.Add( this.labelWithDivider2 );
            this.Controls.Add( this._unrecordedBackgroundColorCheckBox );
            this.Controls.Add( this._unrecordedBackgroundColorButton );
            this.Controls.Add( this._unrecordedBorderColorCheckBox );
            this.Controls.Add( this._unrecordedBorderColorButton );
            this.Controls.Add( this._unrecordedTextColorCheckBox );
            this.Controls.Add( this._unrecordedTextColorButton );
            this.Controls.Add( this.labelWithDivider3 );
            this.Controls.Add( this._disabledBackgroundColorCheckBox );
            this.Controls.Add( this._disabledBackgroundColorButton );
            this.Controls.Add( this._disabledBorderColorCheckBox );
            this.Controls.Add( this._disabledBorderColorButton );
            this.Controls.Add( this._disabledTextColorCheckBox );
            this.Controls.Add( this._disabledTextColorButton );
            this.Name = "IRPluginPropertiesDialog";
            this.Controls.SetChildIndex( this._disabledTextColorButton, 0 );
            this.Controls.SetChildIndex( this._disabledTextColorCheckBox, 0 );
            this.Controls.SetChildIndex( this._disabledBorderColorButton, 0 );
            this.Controls.SetChildIndex( this._disabledBorderColorCheckBox, 0 );
            this.Controls.SetChildIndex( this._disabledBackgroundColorButton, 0 );
            this.Controls.SetChildIndex( this._disabledBackgroundColorCheckBox, 0 );
            this.Controls.SetChildIndex( this.labelWithDivider3, 0 );
            this.Controls.SetChildIndex( this._unrecordedTextColorButton, 0 );
            this.Controls.SetChildIndex( this._unrecordedTextColorCheckBox, 0 );
            this.Controls.SetChildIndex( this._unrecordedBorderColorButton, 0 );
            this.Controls.SetChildIndex( this._unrecordedBorderColorCheckBox, 0 );
            this.Controls.SetChildIndex( this._unrecordedBackgroundColorButton, 0 );
            this.Controls.SetChildIndex( this._unrecordedBackgroundColorCheckBox, 0 );
            this.Controls.SetChildIndex( this.labelWithDivider2, 0 );
            this.Controls.SetChildIndex( this._multiCmdTextColorButton, 0 );
            this.Controls.SetChildIndex( this._multiCmdTextColorCheckBox, 0 );
            this.Controls.SetChildIndex( this._multiCmdBorderColorButton, 0 );
            this.Controls.SetChildIndex( this._multiCmdBorderColorCheckBox, 0 );
            this.Controls.SetChildIndex( this._multiCmdBackgroundColorButton, 0 );
            this.Controls.SetChildIndex( this._multiCmdBackgroundColorCheckBox, 0 );
            this.Controls.SetChildIndex( this.labelWithDivider4, 0 );
            this.Controls.SetChildIndex( this._applyIndividualRB, 0 );
            this.Controls.SetChildIndex( this._okButton, 0 );
            this.Controls.SetChildIndex( this._applyToAllRB, 0 );
            this.Controls.SetChildIndex( this._cancelButton, 0 );
            this.Controls.SetChildIndex( this.labelWithDivider1, 0 );
            this.Controls.SetChildIndex( this._selectedRemoteTextColorButton, 0 );
            this.Controls.SetChildIndex( this._selectedRemoteTextColorCheckBox, 0 );
            this.Controls.SetChildIndex( this._selectedRemoteBorderColorButton, 0 );
            this.Controls.SetChildIndex( this._selectedRemoteBorderColorCheckBox, 0 );
            this.Controls.SetChildIndex( this._selectedRemoteBackgroundColorButton, 0 );
            this.Controls.SetChildIndex( this._selectedRemoteBackgroundColorCheckBox, 0 );
            this.Controls.SetChildIndex( this.labelWithDivider5, 0 );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider2;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider3;
        private System.Windows.Forms.CheckBox _unrecordedBackgroundColorCheckBox;
        private System.Windows.Forms.CheckBox _unrecordedBorderColorCheckBox;
        private System.Windows.Forms.CheckBox _unrecordedTextColorCheckBox;
        private System.Windows.Forms.Button _unrecordedBackgroundColorButton;
        private System.Windows.Forms.Button _unrecordedBorderColorButton;
        private System.Windows.Forms.Button _unrecordedTextColorButton;
        private System.Windows.Forms.Button _disabledTextColorButton;
        private System.Windows.Forms.Button _disabledBorderColorButton;
        private System.Windows.Forms.CheckBox _disabledBorderColorCheckBox;
        private System.Windows.Forms.CheckBox _disabledBackgroundColorCheckBox;
        private System.Windows.Forms.CheckBox _disabledTextColorCheckBox;
        private System.Windows.Forms.Button _disabledBackgroundColorButton;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider4;
        private System.Windows.Forms.CheckBox _multiCmdBackgroundColorCheckBox;
        private System.Windows.Forms.Button _multiCmdBackgroundColorButton;
        private System.Windows.Forms.CheckBox _multiCmdBorderColorCheckBox;
        private System.Windows.Forms.Button _multiCmdBorderColorButton;
        private System.Windows.Forms.CheckBox _multiCmdTextColorCheckBox;
        private System.Windows.Forms.Button _multiCmdTextColorButton;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider5;
        private System.Windows.Forms.CheckBox _selectedRemoteBackgroundColorCheckBox;
        private System.Windows.Forms.Button _selectedRemoteBackgroundColorButton;
        private System.Windows.Forms.CheckBox _selectedRemoteBorderColorCheckBox;
        private System.Windows.Forms.Button _selectedRemoteBorderColorButton;
        private System.Windows.Forms.CheckBox _selectedRemoteTextColorCheckBox;
        private System.Windows.Forms.Button _selectedRemoteTextColorButton;

    }
}
