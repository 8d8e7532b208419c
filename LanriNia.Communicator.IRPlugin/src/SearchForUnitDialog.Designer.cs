namespace LanriNia.Communicator.IRPlugin
{
    partial class SearchForUnitDialog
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchForUnitDialog));
            this._searchLabel = new System.Windows.Forms.Label();
            this._cancelButton = new System.Windows.Forms.Button();
            this._resultBox = new System.Windows.Forms.ListBox();
            this._searchTimer = new System.Windows.Forms.Timer(this.components);
            this._missionCompleteTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // _searchLabel
            // 
            this._searchLabel.AutoEllipsis = true;
            resources.ApplyResources(this._searchLabel, "_searchLabel");
            this._searchLabel.Name = "_searchLabel";
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _resultBox
            // 
            this._resultBox.FormattingEnabled = true;
            resources.ApplyResources(this._resultBox, "_resultBox");
            this._resultBox.Name = "_resultBox";
            // 
            // _searchTimer
            // 
            this._searchTimer.Tick += new System.EventHandler(this._searchTimer_Tick);
            // 
            // _missionCompleteTimer
            // 
            this._missionCompleteTimer.Interval = 500;
            this._missionCompleteTimer.Tick += new System.EventHandler(this._missionCompleteTimer_Tick);
            // 
            // SearchForUnitDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.Controls.Add(this._searchLabel);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this._resultBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchForUnitDialog";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.SearchForUnitDialog_Load_1);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label _searchLabel;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.ListBox _resultBox;
        private System.Windows.Forms.Timer _searchTimer;
        private System.Windows.Forms.Timer _missionCompleteTimer;


    }
}
