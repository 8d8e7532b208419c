using LanriNia.Communicator.GSM.BetulaEngine.Properties;

namespace LanriNia.Communicator.GSM.BetulaEngine.Configure
{
    partial class FoundDevicesUserControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FoundDevicesUserControl));
            this._foundDevicesListView = new System.Windows.Forms.ListView();
            this.label3 = new System.Windows.Forms.Label();
            this._searchResultLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _foundDevicesListView
            // 
            resources.ApplyResources(this._foundDevicesListView, "_foundDevicesListView");
            this._foundDevicesListView.FullRowSelect = true;
            this._foundDevicesListView.GridLines = true;
            this._foundDevicesListView.HideSelection = false;
            this._foundDevicesListView.MultiSelect = false;
            this._foundDevicesListView.Name = "_foundDevicesListView";
            this._foundDevicesListView.UseCompatibleStateImageBehavior = false;
            this._foundDevicesListView.View = System.Windows.Forms.View.Details;
            this._foundDevicesListView.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _searchResultLabel
            // 
            resources.ApplyResources(this._searchResultLabel, "_searchResultLabel");
            this._searchResultLabel.Name = "_searchResultLabel";
            // 
            // FoundDevicesUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._foundDevicesListView);
            this.Controls.Add(this._searchResultLabel);
            this.Controls.Add(this.label3);
            this.Name = "FoundDevicesUserControl";
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.ListView _foundDevicesListView;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label _searchResultLabel;
    }
}
