namespace LanriNia.Communicator.IRPlugin
{
    partial class PickTransceiverUnit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PickTransceiverUnit));
            this._transceiversComboBox = new System.Windows.Forms.ComboBox();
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
            // _transceiversComboBox
            // 
            this._transceiversComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._transceiversComboBox.FormattingEnabled = true;
            resources.ApplyResources(this._transceiversComboBox, "_transceiversComboBox");
            this._transceiversComboBox.Name = "_transceiversComboBox";
            // 
            // PickTransceiverUnit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._transceiversComboBox);
            this.Name = "PickTransceiverUnit";
            this.Controls.SetChildIndex(this._transceiversComboBox, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox _transceiversComboBox;
    }
}
