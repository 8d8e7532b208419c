namespace LanriNia.Communicator.SkypePlugin.Controls {
    partial class SetHistoryPeriodControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetHistoryPeriodControl));
            this.label1 = new System.Windows.Forms.Label();
            this._historyDropDown = new HistoryPeriodDropDown();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _historyDropDown
            // 
            this._historyDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._historyDropDown.FormattingEnabled = true;
            resources.ApplyResources(this._historyDropDown, "_historyDropDown");
            this._historyDropDown.Name = "_historyDropDown";
            this._historyDropDown.SelectedItem = LanriNia.Communicator.SkypePlugin.ButtonProperties.HistoryPeriod.Yesterday;
            // 
            // SetHistoryPeriodControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._historyDropDown);
            this.Controls.Add(this.label1);
            this.Name = "SetHistoryPeriodControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private HistoryPeriodDropDown _historyDropDown;
    }
}
