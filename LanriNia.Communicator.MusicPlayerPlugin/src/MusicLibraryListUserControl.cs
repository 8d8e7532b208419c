/*
 * A button settings panel derived from ButtonPropertiesUserControl that offers two radio buttons,
 * picture-only or text-only, and exposes the choice to callers as the integer Picture.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    public class MusicLibraryListUserControl : ButtonPropertiesUserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton _textOnlyRadioBtn;
        private System.Windows.Forms.RadioButton _pictureOnly;

        public MusicLibraryListUserControl():base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// picture or text
        /// </summary>
        public int Picture
        {
            // Returns 1 when the picture-only button is checked and 0 otherwise, including when
            // neither button is checked.
            get
            {
                if (_pictureOnly.Checked == true)
                    return 1;
                else
                    return 0;
            }
            set
            {
                // Any value other than 1, for example 0 or 2, checks the text-only button instead.
                if (value == 1)
                    _pictureOnly.Checked = true;
                else
                    _textOnlyRadioBtn.Checked = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        /// <summary>
        /// The text, position and size of each radio button come from the resource file, keyed by
        /// the control's name.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MusicLibraryListUserControl));
            this._textOnlyRadioBtn = new System.Windows.Forms.RadioButton();
            this._pictureOnly = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _textOnlyRadioBtn
            // 
            resources.ApplyResources(this._textOnlyRadioBtn, "_textOnlyRadioBtn");
            this._textOnlyRadioBtn.Name = "_textOnlyRadioBtn";
            this._textOnlyRadioBtn.TabStop = true;
            this._textOnlyRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _pictureOnly
            // 
            resources.ApplyResources(this._pictureOnly, "_pictureOnly");
            this._pictureOnly.Name = "_pictureOnly";
            this._pictureOnly.TabStop = true;
            this._pictureOnly.UseVisualStyleBackColor = true;
            // 
            // MusicLibraryListUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pictureOnly);
            this.Controls.Add(this._textOnlyRadioBtn);
            this.Name = "MusicLibraryListUserControl";
            this.ResumeLayout(false);

        }

        #endregion InitializeComponent
    }
}
