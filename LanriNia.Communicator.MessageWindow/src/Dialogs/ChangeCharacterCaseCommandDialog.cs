/*
 * Dialog with four radio buttons that stand for the Casing values Shift, CapsOn, CapsOff and
 * ToggleCaps. ChangeCharacterCaseCommand.ShowDialog writes the stored casing into CasingType
 * before showing the dialog and reads CasingType back after OK. Layout and texts come from
 * resources in InitializeComponent, which checks the Shift radio at the start.
 */
#region

using System.Windows.Forms;

#endregion

namespace LanriNia.Communicator.MessageWindow.Dialogs
{
    public class ChangeCharacterCaseCommandDialog : PluginUtilities.CommandDialog
    {
        public ChangeCharacterCaseCommandDialog() { InitializeComponent(); }

        public Casing CasingType
        {
            set
            {
                // Casing.None, the command's fallback, matches no case, so the Shift radio checked
                // in InitializeComponent stays selected. A command with no saved property
                // therefore opens showing Shift.
                switch (value)
                {
                    case Casing.CapsOff:
                        _capsLOckOffRadio.Checked = true;
                        break;
                    case Casing.CapsOn:
                        _capsLockOnRadio.Checked = true;
                        break;
                    case Casing.Shift:
                        _shiftRadio.Checked = true;
                        break;
                    case Casing.ToggleCaps:
                        _toggleRadio.Checked = true;
                        break;
                }
            }
            get
            {
                // The radios are read in this order, and ToggleCaps is returned when none of the
                // first three is checked, so the getter never yields Casing.None.
                if (_shiftRadio.Checked) return Casing.Shift;
                if (_capsLockOnRadio.Checked) return Casing.CapsOn;
                return _capsLOckOffRadio.Checked ? Casing.CapsOff : Casing.ToggleCaps;
            }
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeCharacterCaseCommandDialog));
            this._toggleRadio = new System.Windows.Forms.RadioButton();
            this._capsLOckOffRadio = new System.Windows.Forms.RadioButton();
            this._capsLockOnRadio = new System.Windows.Forms.RadioButton();
            this._shiftRadio = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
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
            // _toggleRadio
            // 
            resources.ApplyResources(this._toggleRadio, "_toggleRadio");
            this._toggleRadio.Name = "_toggleRadio";
            this._toggleRadio.UseVisualStyleBackColor = true;
            // 
            // _capsLOckOffRadio
            // 
            resources.ApplyResources(this._capsLOckOffRadio, "_capsLOckOffRadio");
            this._capsLOckOffRadio.Name = "_capsLOckOffRadio";
            this._capsLOckOffRadio.UseVisualStyleBackColor = true;
            // 
            // _capsLockOnRadio
            // 
            resources.ApplyResources(this._capsLockOnRadio, "_capsLockOnRadio");
            this._capsLockOnRadio.Name = "_capsLockOnRadio";
            this._capsLockOnRadio.UseVisualStyleBackColor = true;
            // 
            // _shiftRadio
            // 
            this._shiftRadio.Checked = true;
            resources.ApplyResources(this._shiftRadio, "_shiftRadio");
            this._shiftRadio.Name = "_shiftRadio";
            this._shiftRadio.TabStop = true;
            this._shiftRadio.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ChangeCharacterCaseCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label1);
            this.Controls.Add(this._toggleRadio);
            this.Controls.Add(this._capsLOckOffRadio);
            this.Controls.Add(this._capsLockOnRadio);
            this.Controls.Add(this._shiftRadio);
            this.Name = "ChangeCharacterCaseCommandDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._shiftRadio, 0);
            this.Controls.SetChildIndex(this._capsLockOnRadio, 0);
            this.Controls.SetChildIndex(this._capsLOckOffRadio, 0);
            this.Controls.SetChildIndex(this._toggleRadio, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null, and Dispose checks for
        /// that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private RadioButton _toggleRadio;
        private RadioButton _capsLOckOffRadio;
        private RadioButton _capsLockOnRadio;
        private RadioButton _shiftRadio;
        private Label label1;
    }
}
