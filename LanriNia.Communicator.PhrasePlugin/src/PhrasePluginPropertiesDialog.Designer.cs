namespace LanriNia.Communicator.PhrasePlugin
{
    partial class PhrasePluginPropertiesDialog
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( PhrasePluginPropertiesDialog ) );
            this._phraseBorderColorButton = new System.Windows.Forms.Button();
            this._phraseBGColorButton = new System.Windows.Forms.Button();
            this._phraseListBorderColorButton = new System.Windows.Forms.Button();
            this._phraseListBGColorButton = new System.Windows.Forms.Button();
            this._phraseBorderCheckBox = new System.Windows.Forms.CheckBox();
            this._phraseBGCheckBox = new System.Windows.Forms.CheckBox();
            this._phraseListBorderCheckBox = new System.Windows.Forms.CheckBox();
            this._phraseListBGCheckBox = new System.Windows.Forms.CheckBox();
            this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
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
            // _phraseBorderColorButton
            // 
            resources.ApplyResources( this._phraseBorderColorButton, "_phraseBorderColorButton" );
            this._phraseBorderColorButton.Name = "_phraseBorderColorButton";
            this._phraseBorderColorButton.UseVisualStyleBackColor = true;
            this._phraseBorderColorButton.Click += new System.EventHandler( this._phraseBorderColorButton_Click );
            // 
            // _phraseBGColorButton
            // 
            resources.ApplyResources( this._phraseBGColorButton, "_phraseBGColorButton" );
            this._phraseBGColorButton.Name = "_phraseBGColorButton";
            this._phraseBGColorButton.UseVisualStyleBackColor = true;
            this._phraseBGColorButton.Click += new System.EventHandler( this._phraseBGColorButton_Click );
            // 
            // _phraseListBorderColorButton
            // 
            resources.ApplyResources( this._phraseListBorderColorButton, "_phraseListBorderColorButton" );
            this._phraseListBorderColorButton.Name = "_phraseListBorderColorButton";
            this._phraseListBorderColorButton.UseVisualStyleBackColor = true;
            this._phraseListBorderColorButton.Click += new System.EventHandler( this._phraseListBorderColorButton_Click );
            // 
            // _phraseListBGColorButton
            // 
            resources.ApplyResources( this._phraseListBGColorButton, "_phraseListBGColorButton" );
            this._phraseListBGColorButton.Name = "_phraseListBGColorButton";
            this._phraseListBGColorButton.UseVisualStyleBackColor = true;
            this._phraseListBGColorButton.Click += new System.EventHandler( this._phraseListBGColorButton_Click );
            // 
            // _phraseBorderCheckBox
            // 
            resources.ApplyResources( this._phraseBorderCheckBox, "_phraseBorderCheckBox" );
            this._phraseBorderCheckBox.Name = "_phraseBorderCheckBox";
            this._phraseBorderCheckBox.UseVisualStyleBackColor = true;
            this._phraseBorderCheckBox.CheckedChanged += new System.EventHandler( this._phraseBorderCheckBox_CheckedChanged );
            // 
            // _phraseBGCheckBox
            // 
            resources.ApplyResources( this._phraseBGCheckBox, "_phraseBGCheckBox" );
            this._phraseBGCheckBox.Name = "_phraseBGCheckBox";
            this._phraseBGCheckBox.UseVisualStyleBackColor = true;
            this._phraseBGCheckBox.CheckedChanged += new System.EventHandler( this._phraseBGCheckBox_CheckedChanged );
            // 
            // _phraseListBorderCheckBox
            // 
            resources.ApplyResources( this._phraseListBorderCheckBox, "_phraseListBorderCheckBox" );
            this._phraseListBorderCheckBox.Name = "_phraseListBorderCheckBox";
            this._phraseListBorderCheckBox.UseVisualStyleBackColor = true;
            this._phraseListBorderCheckBox.CheckedChanged += new System.EventHandler( this._phraseListBorderCheckBox_CheckedChanged );
            // 
            // _phraseListBGCheckBox
            // 
            resources.ApplyResources( this._phraseListBGCheckBox, "_phraseListBGCheckBox" );
            this._phraseListBGCheckBox.Name = "_phraseListBGCheckBox";
            this._phraseListBGCheckBox.UseVisualStyleBackColor = true;
            this._phraseListBGCheckBox.CheckedChanged += new System.EventHandler( this._phraseListBGCheckBox_CheckedChanged );
            // 
            // labelWithDivider2
            // 
            this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ) );
            this.labelWithDivider2.Gap = 10;
            resources.ApplyResources( this.labelWithDivider2, "labelWithDivider2" );
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // labelWithDivider3
            // 
            this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ) );
            this.labelWithDivider3.Gap = 10;
            resources.ApplyResources( this.labelWithDivider3, "labelWithDivider3" );
            this.labelWithDivider3.Name = "labelWithDivider3";
            // 
            // $this
            // 
            resources.ApplyResources( this, "$this" );
            this.Controls.Add( this.labelWithDivider3 );
            this.Controls.Add( this._phraseListBGCheckBox );
            this.Controls.Add( this._phraseListBorderCheckBox );
            this.Controls.Add( this.labelWithDivider2 );
            this.Controls.Add( this._phraseListBGColorButton );
            this.Controls.Add( this._phraseBGCheckBox );
            this.Controls.Add( this._phraseListBorderColorButton );
            this.Controls.Add( this._phraseBorderCheckBox );
            this.Controls.Add( this._phraseBGColorButton );
            this.Controls.Add( this._phraseBorderColorButton );
            this.Name = "PhrasePluginPropertiesDialog";
            this.Controls.SetChildIndex( this.labelWithDivider1, 0 );
            this.Controls.SetChildIndex( this._applyToAllRB, 0 );
            this.Controls.SetChildIndex( this._applyIndividualRB, 0 );
            this.Controls.SetChildIndex( this._okButton, 0 );
            this.Controls.SetChildIndex( this._phraseBorderColorButton, 0 );
            this.Controls.SetChildIndex( this._phraseBGColorButton, 0 );
            this.Controls.SetChildIndex( this._cancelButton, 0 );
            this.Controls.SetChildIndex( this._phraseBorderCheckBox, 0 );
            this.Controls.SetChildIndex( this._phraseListBorderColorButton, 0 );
            this.Controls.SetChildIndex( this._phraseBGCheckBox, 0 );
            this.Controls.SetChildIndex( this._phraseListBGColorButton, 0 );
            this.Controls.SetChildIndex( this.labelWithDivider2, 0 );
            this.Controls.SetChildIndex( this._phraseListBorderCheckBox, 0 );
            this.Controls.SetChildIndex( this._phraseListBGCheckBox, 0 );
            this.Controls.SetChildIndex( this.labelWithDivider3, 0 );
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.Button _phraseBorderColorButton;
        private System.Windows.Forms.Button _phraseBGColorButton;
        private System.Windows.Forms.Button _phraseListBorderColorButton;
        private System.Windows.Forms.Button _phraseListBGColorButton;
        private System.Windows.Forms.CheckBox _phraseBorderCheckBox;
        private System.Windows.Forms.CheckBox _phraseBGCheckBox;
        private System.Windows.Forms.CheckBox _phraseListBorderCheckBox;
        private System.Windows.Forms.CheckBox _phraseListBGCheckBox;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider2;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider3;
    }
}
