namespace LanriNia.Communicator.IRPlugin
{
    partial class IRTransceiversDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IRTransceiversDialog));
            this._transceiversList = new System.Windows.Forms.ListView();
            this._typeColumn = new System.Windows.Forms.ColumnHeader();
            this._portColumn = new System.Windows.Forms.ColumnHeader();
            this._statusColumn = new System.Windows.Forms.ColumnHeader();
            this._addButton = new System.Windows.Forms.Button();
            this._removeButton = new System.Windows.Forms.Button();
            this._editButton = new System.Windows.Forms.Button();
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
            // _transceiversList
            // 
            this._transceiversList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._typeColumn,
            this._portColumn,
            this._statusColumn});
            this._transceiversList.FullRowSelect = true;
            this._transceiversList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._transceiversList.HideSelection = false;
            resources.ApplyResources(this._transceiversList, "_transceiversList");
            this._transceiversList.MultiSelect = false;
            this._transceiversList.Name = "_transceiversList";
            this._transceiversList.UseCompatibleStateImageBehavior = false;
            this._transceiversList.View = System.Windows.Forms.View.Details;
            this._transceiversList.SelectedIndexChanged += new System.EventHandler(this._transceiversList_SelectedIndexChanged);
            this._transceiversList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this._transceiversList_MouseDoubleClick);
            // 
            // _typeColumn
            // 
            resources.ApplyResources(this._typeColumn, "_typeColumn");
            // 
            // _portColumn
            // 
            resources.ApplyResources(this._portColumn, "_portColumn");
            // 
            // _statusColumn
            // 
            resources.ApplyResources(this._statusColumn, "_statusColumn");
            // 
            // _addButton
            // 
            resources.ApplyResources(this._addButton, "_addButton");
            this._addButton.Name = "_addButton";
            this._addButton.UseVisualStyleBackColor = true;
            this._addButton.Click += new System.EventHandler(this._addButton_Click);
            // 
            // _removeButton
            // 
            resources.ApplyResources(this._removeButton, "_removeButton");
            this._removeButton.Name = "_removeButton";
            this._removeButton.UseVisualStyleBackColor = true;
            this._removeButton.Click += new System.EventHandler(this._removeButton_Click);
            // 
            // _editButton
            // 
            resources.ApplyResources(this._editButton, "_editButton");
            this._editButton.Name = "_editButton";
            this._editButton.UseVisualStyleBackColor = true;
            this._editButton.Click += new System.EventHandler(this._editButton_Click);
            // 
            // IRTransceiversDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._editButton);
            this.Controls.Add(this._removeButton);
            this.Controls.Add(this._addButton);
            this.Controls.Add(this._transceiversList);
            this.Name = "IRTransceiversDialog";
            this.Controls.SetChildIndex(this._transceiversList, 0);
            this.Controls.SetChildIndex(this._addButton, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._removeButton, 0);
            this.Controls.SetChildIndex(this._editButton, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView _transceiversList;
        private System.Windows.Forms.ColumnHeader _typeColumn;
        private System.Windows.Forms.ColumnHeader _portColumn;
        private System.Windows.Forms.ColumnHeader _statusColumn;
        private System.Windows.Forms.Button _addButton;
        private System.Windows.Forms.Button _removeButton;
        private System.Windows.Forms.Button _editButton;
    }
}
