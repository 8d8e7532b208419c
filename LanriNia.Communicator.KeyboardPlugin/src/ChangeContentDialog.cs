/*
 * Provides the dialog used to edit the change-content command. One radio button chooses the
 * keyboard content: lower, upper, digits, signs, first-letter-upper, or the button-type option
 * that maps to Content.none. One check box limits the change to the current page, and another asks
 * for toggling to lower case. The constructor checks the controls that match the previous
 * settings, and the public properties read the choices back after the dialog closes. The toggle
 * check box is enabled only while upper, digits, signs or first-letter-upper is selected.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.KeyboardPlugin
{
    /// <summary>
    /// The change content command's dialog class.
    /// </summary>
    public class ChangeContentDialog : CommandDialog
    {
        #region private members

        private System.ComponentModel.IContainer components = null;
        private RadioButton _lowerRadio;
        private RadioButton _upperRadio;
        private RadioButton _digitsRadio;
        private RadioButton _signsRadio;
        private RadioButton _buttonTypeRadio;
        private Label label1;
        private CheckBox _currentPageCheckBox;
        private CheckBox _toggleLowerCase;
        private RadioButton _firstLetterUpperRadio;

        #endregion

        #region public properties

        /// <summary>
        /// Indicates if the content should be set only for the current page.
        /// <c>true</c> for current page only, <c>false</c> for all pages.
        /// </summary>
        public bool CurrentPageOnly
        {
            get { return _currentPageCheckBox.Checked;} 
        }

        /// <summary>
        /// Indicates if when pressing the caps lock button should the lower case
        /// content be revealed.
        /// </summary>
        public bool ToggleLowerCaps
        {
            get { return _toggleLowerCase.Checked; }
            set { _toggleLowerCase.Checked = value; }
        }

        /// <summary>
        /// Gets the desired content on the buttons.
        /// </summary>
        public KeyboardDocument.Content DesiredContent
        {
            get
            {
                // The order of the checks sets precedence. When the button-type radio or no radio
                // is checked, Content.none is returned, and the command then takes the content
                // from the pressed button's type.
                if (_digitsRadio.Checked)
                    return KeyboardDocument.Content.digits;
                else if (_lowerRadio.Checked)
                    return KeyboardDocument.Content.lower;     
                else if (_signsRadio.Checked)
                    return KeyboardDocument.Content.signs;
                else if (_upperRadio.Checked)
                    return KeyboardDocument.Content.upper;
                else if (_firstLetterUpperRadio.Checked)
                    return KeyboardDocument.Content.firstLetterUpper;
                else
                    return KeyboardDocument.Content.none;
            }
        }

        #endregion

        #region public constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="previous">the keayobard content</param>
        /// <param name="currentPageOnly">if to apply on current page only</param>
        /// <param name="toggleLowerCaps">use toggle</param>
        public ChangeContentDialog(KeyboardDocument.Content previous,
            bool currentPageOnly, bool toggleLowerCaps)
        {
            InitializeComponent();

            // Any value without its own radio, including none, selects the button-type radio.
            switch (previous)
			{
                case KeyboardDocument.Content.digits:
                    _digitsRadio.Checked = true;
                    break;
                case KeyboardDocument.Content.lower:
                    _lowerRadio.Checked = true;
                    break;
                case KeyboardDocument.Content.signs:
                    _signsRadio.Checked = true;
                    break;
                case KeyboardDocument.Content.upper:
                    _upperRadio.Checked = true;
                    break;
                case KeyboardDocument.Content.firstLetterUpper:
                    _firstLetterUpperRadio.Checked = true;
                    break;
                default:
                    _buttonTypeRadio.Checked = true;
                    break;
            }

            _currentPageCheckBox.Checked = currentPageOnly;
            _toggleLowerCase.Checked = toggleLowerCaps;

            // Called after the radios and check boxes are set, so the toggle box starts with an
            // enabled state that matches the initial choice.
            EnableControls();
        }

        #endregion
        
        #region private methods

        /// <summary>
        /// Enables or disables the controls on this form
        /// using internal logic.
        /// </summary>
        private void EnableControls()
        {
            // Lower and button-type content disable the toggle box. Its Checked value is kept and
            // is still returned by ToggleLowerCaps.
            _toggleLowerCase.Enabled = _upperRadio.Checked ||
                _digitsRadio.Checked || _signsRadio.Checked || _firstLetterUpperRadio.Checked;
        }

        /// <summary>
        /// Called when the radio button selection was changed.
        /// Will enable/disable the sop controls using a logic.
        /// </summary>
        private void _digitsRadio_CheckedChanged(object sender, EventArgs e)
        {
            // Shared handler for the CheckedChanged events of the lower, upper, digits, signs and
            // button-type radios, as wired in InitializeComponent.
            EnableControls();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeContentDialog));
            this._lowerRadio = new RadioButton();
            this._upperRadio = new RadioButton();
            this._digitsRadio = new RadioButton();
            this._signsRadio = new RadioButton();
            this._buttonTypeRadio = new RadioButton();
            this.label1 = new Label();
            this._currentPageCheckBox = new CheckBox();
            this._toggleLowerCase = new CheckBox();
            this._firstLetterUpperRadio = new RadioButton();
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
            // _lowerRadio
            // 
            resources.ApplyResources(this._lowerRadio, "_lowerRadio");
            this._lowerRadio.Name = "_lowerRadio";
            this._lowerRadio.TabStop = true;
            this._lowerRadio.UseVisualStyleBackColor = true;
            this._lowerRadio.CheckedChanged += new EventHandler(this._digitsRadio_CheckedChanged);
            // 
            // _upperRadio
            // 
            resources.ApplyResources(this._upperRadio, "_upperRadio");
            this._upperRadio.Name = "_upperRadio";
            this._upperRadio.TabStop = true;
            this._upperRadio.UseVisualStyleBackColor = true;
            this._upperRadio.CheckedChanged += new EventHandler(this._digitsRadio_CheckedChanged);
            // 
            // _digitsRadio
            // 
            resources.ApplyResources(this._digitsRadio, "_digitsRadio");
            this._digitsRadio.Name = "_digitsRadio";
            this._digitsRadio.TabStop = true;
            this._digitsRadio.UseVisualStyleBackColor = true;
            this._digitsRadio.CheckedChanged += new EventHandler(this._digitsRadio_CheckedChanged);
            // 
            // _signsRadio
            // 
            resources.ApplyResources(this._signsRadio, "_signsRadio");
            this._signsRadio.Name = "_signsRadio";
            this._signsRadio.TabStop = true;
            this._signsRadio.UseVisualStyleBackColor = true;
            this._signsRadio.CheckedChanged += new EventHandler(this._digitsRadio_CheckedChanged);
            // 
            // _buttonTypeRadio
            // 
            resources.ApplyResources(this._buttonTypeRadio, "_buttonTypeRadio");
            this._buttonTypeRadio.Name = "_buttonTypeRadio";
            this._buttonTypeRadio.TabStop = true;
            this._buttonTypeRadio.UseVisualStyleBackColor = true;
            this._buttonTypeRadio.CheckedChanged += new EventHandler(this._digitsRadio_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _currentPageCheckBox
            // 
            resources.ApplyResources(this._currentPageCheckBox, "_currentPageCheckBox");
            this._currentPageCheckBox.Name = "_currentPageCheckBox";
            this._currentPageCheckBox.UseVisualStyleBackColor = true;
            // 
            // _toggleLowerCase
            // 
            resources.ApplyResources(this._toggleLowerCase, "_toggleLowerCase");
            this._toggleLowerCase.Name = "_toggleLowerCase";
            this._toggleLowerCase.UseVisualStyleBackColor = true;
            // 
            // _firstLetterUpperRadio
            // 
            resources.ApplyResources(this._firstLetterUpperRadio, "_firstLetterUpperRadio");
            this._firstLetterUpperRadio.Name = "_firstLetterUpperRadio";
            this._firstLetterUpperRadio.TabStop = true;
            this._firstLetterUpperRadio.UseVisualStyleBackColor = true;
            // 
            // ChangeContentDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._firstLetterUpperRadio);
            this.Controls.Add(this._toggleLowerCase);
            this.Controls.Add(this._currentPageCheckBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._buttonTypeRadio);
            this.Controls.Add(this._signsRadio);
            this.Controls.Add(this._digitsRadio);
            this.Controls.Add(this._upperRadio);
            this.Controls.Add(this._lowerRadio);
            this.Name = "ChangeContentDialog";
            this.Controls.SetChildIndex(this._lowerRadio, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._upperRadio, 0);
            this.Controls.SetChildIndex(this._digitsRadio, 0);
            this.Controls.SetChildIndex(this._signsRadio, 0);
            this.Controls.SetChildIndex(this._buttonTypeRadio, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._currentPageCheckBox, 0);
            this.Controls.SetChildIndex(this._toggleLowerCase, 0);
            this.Controls.SetChildIndex(this._firstLetterUpperRadio, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
