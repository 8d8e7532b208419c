namespace LanriNia.Communicator.Facebook.Forms
{
    partial class BrowserNavigate
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowserNavigate));
            this._moveForwardOne = new System.Windows.Forms.RadioButton();
            this._moveBackOne = new System.Windows.Forms.RadioButton();
            this._moveForwardFive = new System.Windows.Forms.RadioButton();
            this._moveBackFive = new System.Windows.Forms.RadioButton();
            this._selectElement = new System.Windows.Forms.RadioButton();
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
            // _moveForwardOne
            // 
            resources.ApplyResources(this._moveForwardOne, "_moveForwardOne");
            this._moveForwardOne.Name = "_moveForwardOne";
            this._moveForwardOne.TabStop = true;
            this._moveForwardOne.UseVisualStyleBackColor = true;
            this._moveForwardOne.CheckedChanged += new System.EventHandler(this.MoveForwardOneCheckedChanged);
            // 
            // _moveBackOne
            // 
            resources.ApplyResources(this._moveBackOne, "_moveBackOne");
            this._moveBackOne.Name = "_moveBackOne";
            this._moveBackOne.TabStop = true;
            this._moveBackOne.UseVisualStyleBackColor = true;
            this._moveBackOne.CheckedChanged += new System.EventHandler(this.MoveBackOneCheckedChanged);
            // 
            // _moveForwardFive
            // 
            resources.ApplyResources(this._moveForwardFive, "_moveForwardFive");
            this._moveForwardFive.Name = "_moveForwardFive";
            this._moveForwardFive.TabStop = true;
            this._moveForwardFive.UseVisualStyleBackColor = true;
            this._moveForwardFive.CheckedChanged += new System.EventHandler(this.MoveForwardFiveCheckedChanged);
            // 
            // _moveBackFive
            // 
            resources.ApplyResources(this._moveBackFive, "_moveBackFive");
            this._moveBackFive.Name = "_moveBackFive";
            this._moveBackFive.TabStop = true;
            this._moveBackFive.UseVisualStyleBackColor = true;
            this._moveBackFive.CheckedChanged += new System.EventHandler(this.MoveBackFiveCheckedChanged);
            // 
            // _selectElement
            // 
            resources.ApplyResources(this._selectElement, "_selectElement");
            this._selectElement.Name = "_selectElement";
            this._selectElement.TabStop = true;
            this._selectElement.UseVisualStyleBackColor = true;
            this._selectElement.CheckedChanged += new System.EventHandler(this.SelectElementCheckedChanged);
            // 
            // BrowserNavigate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._selectElement);
            this.Controls.Add(this._moveBackFive);
            this.Controls.Add(this._moveForwardFive);
            this.Controls.Add(this._moveBackOne);
            this.Controls.Add(this._moveForwardOne);
            this.Name = "BrowserNavigate";
            this.Controls.SetChildIndex(this._moveForwardOne, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._moveBackOne, 0);
            this.Controls.SetChildIndex(this._moveForwardFive, 0);
            this.Controls.SetChildIndex(this._moveBackFive, 0);
            this.Controls.SetChildIndex(this._selectElement, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton _moveForwardOne;
        private System.Windows.Forms.RadioButton _moveBackOne;
        private System.Windows.Forms.RadioButton _moveForwardFive;
        private System.Windows.Forms.RadioButton _moveBackFive;
        private System.Windows.Forms.RadioButton _selectElement;
    }
}
