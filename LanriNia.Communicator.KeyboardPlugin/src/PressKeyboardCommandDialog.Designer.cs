using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.KeyboardPlugin
{
    public class PressKeyboardCommandDialog : CommandDialog
    {
        // Variables
        private System.Windows.Forms.RadioButton _toMessageRadio;
        private System.Windows.Forms.RadioButton _toOtherRadio;
        private System.Windows.Forms.CheckBox _repeatCheckBox;

        #region Windows designer generated variables

        private System.ComponentModel.IContainer components = null;

        #endregion

        // Constructor
        public PressKeyboardCommandDialog(bool sendText,
                                          bool repeat)
            : base()
        {
            this.InitializeComponent();

            // Set changeable variables
            if (sendText)
            {
                _toOtherRadio.Checked = true;
            }
            else
            {
                _toMessageRadio.Checked = true;
            }

            _repeatCheckBox.Checked = repeat;
        }

        // Value properties

        public bool ChoosedRepeat
        {
            get { return _repeatCheckBox.Checked; }
        }

        public bool ChoosedSendText
        {
            get { return _toOtherRadio.Checked; }
        }

        #region Windows designer generated methods

        // Windows dispose method
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // InitializeComponent
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PressKeyboardCommandDialog));
            this._toMessageRadio = new System.Windows.Forms.RadioButton();
            this._toOtherRadio = new System.Windows.Forms.RadioButton();
            this._repeatCheckBox = new System.Windows.Forms.CheckBox();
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
            // _toMessageRadio
            // 
            resources.ApplyResources(this._toMessageRadio, "_toMessageRadio");
            this._toMessageRadio.Name = "_toMessageRadio";
            this._toMessageRadio.TabStop = true;
            this._toMessageRadio.UseVisualStyleBackColor = true;
            // 
            // _toOtherRadio
            // 
            resources.ApplyResources(this._toOtherRadio, "_toOtherRadio");
            this._toOtherRadio.Name = "_toOtherRadio";
            this._toOtherRadio.TabStop = true;
            this._toOtherRadio.UseVisualStyleBackColor = true;
            // 
            // _repeatCheckBox
            // 
            resources.ApplyResources(this._repeatCheckBox, "_repeatCheckBox");
            this._repeatCheckBox.Name = "_repeatCheckBox";
            this._repeatCheckBox.UseVisualStyleBackColor = true;
            // 
            // PressKeyboardCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._repeatCheckBox);
            this.Controls.Add(this._toOtherRadio);
            this.Controls.Add(this._toMessageRadio);
            this.Name = "PressKeyboardCommandDialog";
            this.Controls.SetChildIndex(this._toMessageRadio, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._toOtherRadio, 0);
            this.Controls.SetChildIndex(this._repeatCheckBox, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
