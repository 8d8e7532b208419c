/*
 * Provides the dialog for choosing a keyboard layout among abc, pointer, qwerty and scan radio
 * buttons. The constructor checks the radio for the previous layout, and ChoosedLayout reads the
 * selection back after the dialog closes.
 */
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.KeyboardPlugin
{
    /// <summary>
    /// The change layout command's dialog class.
    /// </summary>
    public class ChangeLayoutDialog : CommandDialog
    {
        #region private members

        private System.ComponentModel.IContainer components = null;
        private RadioButton _pointerRadio;
        private RadioButton _scannRadio;
        private RadioButton _abcRadio;
        private RadioButton _qwertyRadio;

        #endregion

        #region public properties

        /// <summary>
        /// Gets the choosed keayboard layout.
        /// </summary>
        public KeyboardDocument.Layout ChoosedLayout
        {
            get
            {
                // Scan is the fallback: it is returned when its own radio is checked and also when
                // none of the other three is.
                if (_abcRadio.Checked)
                    return KeyboardDocument.Layout.abc;
                else if (_pointerRadio.Checked)
                    return KeyboardDocument.Layout.pointer;
                else if (_qwertyRadio.Checked)
                    return KeyboardDocument.Layout.qwerty;
                else
                    return KeyboardDocument.Layout.scan;
            }
        }

        #endregion

        #region public constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="previous">the keyboard layout</param>
        public ChangeLayoutDialog(KeyboardDocument.Layout previous)
        {
            InitializeComponent();

            // Each known layout checks its matching radio.
            switch (previous)
            {
                case KeyboardDocument.Layout.abc:
                    _abcRadio.Checked = true;
                    break;
                case KeyboardDocument.Layout.pointer:
                    _pointerRadio.Checked = true;
                    break;
                case KeyboardDocument.Layout.qwerty:
                    _qwertyRadio.Checked = true;
                    break;
                case KeyboardDocument.Layout.scan:
                    _scannRadio.Checked = true;
                    break;
                // An unrecognized layout leaves every radio unchecked, which ChoosedLayout then
                // reports as scan.
                default:
                    break;
            }
        }

        #endregion

        #region designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal: the components container is disposed only when managed
            // resources are being released, and the base form is always disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the dialog's controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeLayoutDialog));
            this._pointerRadio = new RadioButton();
            this._scannRadio = new RadioButton();
            this._abcRadio = new RadioButton();
            this._qwertyRadio = new RadioButton();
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
            // _pointerRadio
            // 
            resources.ApplyResources(this._pointerRadio, "_pointerRadio");
            this._pointerRadio.Name = "_pointerRadio";
            this._pointerRadio.TabStop = true;
            this._pointerRadio.UseVisualStyleBackColor = true;
            // 
            // _scannRadio
            // 
            resources.ApplyResources(this._scannRadio, "_scannRadio");
            this._scannRadio.Name = "_scannRadio";
            this._scannRadio.TabStop = true;
            this._scannRadio.UseVisualStyleBackColor = true;
            // 
            // _abcRadio
            // 
            resources.ApplyResources(this._abcRadio, "_abcRadio");
            this._abcRadio.Name = "_abcRadio";
            this._abcRadio.TabStop = true;
            this._abcRadio.UseVisualStyleBackColor = true;
            // 
            // _qwertyRadio
            // 
            resources.ApplyResources(this._qwertyRadio, "_qwertyRadio");
            this._qwertyRadio.Name = "_qwertyRadio";
            this._qwertyRadio.TabStop = true;
            this._qwertyRadio.UseVisualStyleBackColor = true;
            // 
            // ChangeLayoutDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._pointerRadio);
            this.Controls.Add(this._scannRadio);
            this.Controls.Add(this._abcRadio);
            this.Controls.Add(this._qwertyRadio);
            this.Name = "ChangeLayoutDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._qwertyRadio, 0);
            this.Controls.SetChildIndex(this._abcRadio, 0);
            this.Controls.SetChildIndex(this._scannRadio, 0);
            this.Controls.SetChildIndex(this._pointerRadio, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
