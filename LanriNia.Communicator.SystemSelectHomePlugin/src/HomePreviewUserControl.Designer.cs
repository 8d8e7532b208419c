using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    public partial class HomePreviewUserControl : ButtonPropertiesUserControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomePreviewUserControl));
            this._thumbRadio = new System.Windows.Forms.RadioButton();
            this._nameRadio = new System.Windows.Forms.RadioButton();
            this._descriptionRadio = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this._thumbnailAndNameRadio = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _thumbRadio
            // 
            resources.ApplyResources(this._thumbRadio, "_thumbRadio");
            this._thumbRadio.Name = "_thumbRadio";
            this._thumbRadio.TabStop = true;
            this._thumbRadio.UseVisualStyleBackColor = true;
            // 
            // _nameRadio
            // 
            resources.ApplyResources(this._nameRadio, "_nameRadio");
            this._nameRadio.Name = "_nameRadio";
            this._nameRadio.TabStop = true;
            this._nameRadio.UseVisualStyleBackColor = true;
            // 
            // _descriptionRadio
            // 
            resources.ApplyResources(this._descriptionRadio, "_descriptionRadio");
            this._descriptionRadio.Name = "_descriptionRadio";
            this._descriptionRadio.TabStop = true;
            this._descriptionRadio.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _thumbnailAndNameRadio
            // 
            resources.ApplyResources(this._thumbnailAndNameRadio, "_thumbnailAndNameRadio");
            this._thumbnailAndNameRadio.Name = "_thumbnailAndNameRadio";
            this._thumbnailAndNameRadio.TabStop = true;
            this._thumbnailAndNameRadio.UseVisualStyleBackColor = true;
            // 
            // HomePreviewUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._thumbnailAndNameRadio);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._descriptionRadio);
            this.Controls.Add(this._nameRadio);
            this.Controls.Add(this._thumbRadio);
            this.Name = "HomePreviewUserControl";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton _thumbRadio;
        private System.Windows.Forms.RadioButton _nameRadio;
       private System.Windows.Forms.RadioButton _descriptionRadio;
      private System.Windows.Forms.Label label1;
       private System.Windows.Forms.RadioButton _thumbnailAndNameRadio;
   }
}
