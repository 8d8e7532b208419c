/*
 * Lets the user pick one of seven vertical scroll kinds by radio button, plus a number typed into
 * a matching box for the custom up, custom down and specific kinds. The constructor links each
 * ScrollType to its radio through a dictionary and preselects the given kind. Every radio change
 * and every text change in the three boxes runs EnableAndDisable, which keeps the boxes and the OK
 * button in step. The OK click checks the number through ParseInput before closing, and callers
 * then read ScrollType and Custom.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.PluginUtilities.Properties;
namespace LanriNia.Communicator.PluginUtilities.Forms
{
    /// <summary>
    /// Summary description for DetailedVericalScrollDialog.
    /// </summary>
    public class DetailedVericalScrollDialog : Utilities.Forms.OKCancleDialog
    {
        private IContainer components;

        private RadioButton _moveToTopRadio;
        private Label label1;
        private RadioButton _pageUpRadio;
        private RadioButton _pageDownRadio;
        private RadioButton _moveToBottomRadio;
        private RadioButton _customUpRadio;
        private RadioButton _customDownRadio;
        private RadioButton _specificRadio;
        private Utilities.Controls.NumericTextBox _specificTextBox;
        private Utilities.Controls.NumericTextBox _customDownTextBox;
        private Utilities.Controls.NumericTextBox _customUpTextBox;

        /// <summary>
        /// Maps each scroll kind to its radio, so the constructor can preselect by kind and the
        /// ScrollType getter can turn the checked radio back into a kind.
        /// </summary>
        private System.Collections.Generic.Dictionary<ScrollType, RadioButton> _scrollToRadio;

        public DetailedVericalScrollDialog(string name, ScrollType type, int customNumber)
        {
            InitializeComponent();
            Text = name;
            _scrollToRadio = new System.Collections.Generic.Dictionary<ScrollType, RadioButton>();
            _scrollToRadio.Add(ScrollType.pageUp, _pageUpRadio);
            _scrollToRadio.Add(ScrollType.pageDown, _pageDownRadio);
            _scrollToRadio.Add(ScrollType.toTop, _moveToTopRadio);
            _scrollToRadio.Add(ScrollType.toBottom, _moveToBottomRadio);
            _scrollToRadio.Add(ScrollType.customUp, _customUpRadio);
            _scrollToRadio.Add(ScrollType.customDown, _customDownRadio);
            _scrollToRadio.Add(ScrollType.specific, _specificRadio);
            
            //select right
            _scrollToRadio[type].Checked = true;
            switch (type)
            {
                case ScrollType.customUp:
                    _customUpTextBox.Text = customNumber.ToString();
                    break;
                case ScrollType.customDown:
                    _customDownTextBox.Text = customNumber.ToString();
                    break;
                case ScrollType.specific:
                    _specificTextBox.Text = customNumber.ToString();
                    break;
            }

        }



        public ScrollType ScrollType
        {
            get
            {
                // Returns the first checked radio in dictionary order; when none is checked the
                // result falls back to pageDown.
                foreach (var item in _scrollToRadio)
                {
                    if (item.Value.Checked)
                    {
                        return item.Key;
                    }
                }
                return ScrollType.pageDown;
            }
        }

        public int Custom
        {
            get
            {
                // ParseInput gives -1 when the active box is empty, when its text is not a whole
                // int, or when no number-taking radio is checked; that -1 becomes 1. After a
                // successful OK click the value is above zero, because the click handler refuses
                // anything at or below zero.
                var customValue=ParseInput();
                if (customValue == -1)
                    return 1;
                return customValue;
            }
        }

        private void EnableAndDisable()
        {
            _customDownTextBox.Enabled = _customDownRadio.Checked;
            _customUpTextBox.Enabled = _customUpRadio.Checked;
            _specificTextBox.Enabled = _specificRadio.Checked;

            // OK starts enabled and is turned off only when the box of the checked number-taking
            // radio is empty; text that is present but out of int range, such as 99999999999,
            // still enables it and is caught at the click instead.
            _okButton.Enabled = true;


            if (_customDownRadio.Checked)
            {
                if (_customDownTextBox.Text.Length == 0)
                {
                    _okButton.Enabled = false;
                }
            }
            else if (_customUpRadio.Checked)
            {
                if (_customUpTextBox.Text.Length == 0)
                {
                    _okButton.Enabled = false;
                }
            }
            else if (_specificRadio.Checked)
            {
                if (_specificTextBox.Text.Length == 0)
                {
                    _okButton.Enabled = false;
                }
            }
        }

        private int ParseInput()
        {
            // Stays empty for the four kinds without a number, so TryParse fails and the method
            // returns -1.
            string t="";
            if (_specificRadio.Checked)
            {
                t = _specificTextBox.Text;
            }
            else if (_customUpRadio.Checked)
            {
                t = _customUpTextBox.Text;
            }
            else if (_customDownRadio.Checked)
            {
                t = _customDownTextBox.Text;
            }
            int n;
            if (int.TryParse(t, out n))
            {
                return n;
            }
            return -1;
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailedVericalScrollDialog));
            this._moveToTopRadio = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this._pageUpRadio = new System.Windows.Forms.RadioButton();
            this._pageDownRadio = new System.Windows.Forms.RadioButton();
            this._moveToBottomRadio = new System.Windows.Forms.RadioButton();
            this._customUpRadio = new System.Windows.Forms.RadioButton();
            this._customDownRadio = new System.Windows.Forms.RadioButton();
            this._specificRadio = new System.Windows.Forms.RadioButton();
            this._specificTextBox = new LanriNia.Communicator.Utilities.Controls.NumericTextBox();
            this._customDownTextBox = new LanriNia.Communicator.Utilities.Controls.NumericTextBox();
            this._customUpTextBox = new LanriNia.Communicator.Utilities.Controls.NumericTextBox();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // _moveToTopRadio
            // 
            resources.ApplyResources(this._moveToTopRadio, "_moveToTopRadio");
            this._moveToTopRadio.Name = "_moveToTopRadio";
            this._moveToTopRadio.TabStop = true;
            this._moveToTopRadio.UseVisualStyleBackColor = true;
            this._moveToTopRadio.CheckedChanged += new System.EventHandler(this._specificRadio_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _pageUpRadio
            // 
            resources.ApplyResources(this._pageUpRadio, "_pageUpRadio");
            this._pageUpRadio.Name = "_pageUpRadio";
            this._pageUpRadio.TabStop = true;
            this._pageUpRadio.UseVisualStyleBackColor = true;
            this._pageUpRadio.CheckedChanged += new System.EventHandler(this._specificRadio_CheckedChanged);
            // 
            // _pageDownRadio
            // 
            resources.ApplyResources(this._pageDownRadio, "_pageDownRadio");
            this._pageDownRadio.Name = "_pageDownRadio";
            this._pageDownRadio.TabStop = true;
            this._pageDownRadio.UseVisualStyleBackColor = true;
            this._pageDownRadio.CheckedChanged += new System.EventHandler(this._specificRadio_CheckedChanged);
            // 
            // _moveToBottomRadio
            // 
            resources.ApplyResources(this._moveToBottomRadio, "_moveToBottomRadio");
            this._moveToBottomRadio.Name = "_moveToBottomRadio";
            this._moveToBottomRadio.TabStop = true;
            this._moveToBottomRadio.UseVisualStyleBackColor = true;
            this._moveToBottomRadio.CheckedChanged += new System.EventHandler(this._specificRadio_CheckedChanged);
            // 
            // _customUpRadio
            // 
            resources.ApplyResources(this._customUpRadio, "_customUpRadio");
            this._customUpRadio.Name = "_customUpRadio";
            this._customUpRadio.TabStop = true;
            this._customUpRadio.UseVisualStyleBackColor = true;
            this._customUpRadio.CheckedChanged += new System.EventHandler(this._specificRadio_CheckedChanged);
            // 
            // _customDownRadio
            // 
            resources.ApplyResources(this._customDownRadio, "_customDownRadio");
            this._customDownRadio.Name = "_customDownRadio";
            this._customDownRadio.TabStop = true;
            this._customDownRadio.UseVisualStyleBackColor = true;
            this._customDownRadio.CheckedChanged += new System.EventHandler(this._specificRadio_CheckedChanged);
            // 
            // _specificRadio
            // 
            resources.ApplyResources(this._specificRadio, "_specificRadio");
            this._specificRadio.Name = "_specificRadio";
            this._specificRadio.TabStop = true;
            this._specificRadio.UseVisualStyleBackColor = true;
            this._specificRadio.CheckedChanged += new System.EventHandler(this._specificRadio_CheckedChanged);
            // 
            // _specificTextBox
            // 
            this._specificTextBox.AllowSpace = false;
            resources.ApplyResources(this._specificTextBox, "_specificTextBox");
            this._specificTextBox.Name = "_specificTextBox";
            this._specificTextBox.TextChanged += new System.EventHandler(this._specificTextBox_TextChanged);
            // 
            // _customDownTextBox
            // 
            this._customDownTextBox.AllowSpace = false;
            resources.ApplyResources(this._customDownTextBox, "_customDownTextBox");
            this._customDownTextBox.Name = "_customDownTextBox";
            this._customDownTextBox.TextChanged += new System.EventHandler(this._customDownTextBox_TextChanged);
            // 
            // _customUpTextBox
            // 
            this._customUpTextBox.AllowSpace = false;
            resources.ApplyResources(this._customUpTextBox, "_customUpTextBox");
            this._customUpTextBox.Name = "_customUpTextBox";
            this._customUpTextBox.TextChanged += new System.EventHandler(this._customUpTextBox_TextChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._customUpTextBox);
            this.Controls.Add(this._customDownTextBox);
            this.Controls.Add(this._specificTextBox);
            this.Controls.Add(this._specificRadio);
            this.Controls.Add(this._customDownRadio);
            this.Controls.Add(this._customUpRadio);
            this.Controls.Add(this._moveToBottomRadio);
            this.Controls.Add(this._moveToTopRadio);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._pageUpRadio);
            this.Controls.Add(this._pageDownRadio);
            this.Name = "DetailedVericalScrollDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._pageDownRadio, 0);
            this.Controls.SetChildIndex(this._pageUpRadio, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._moveToTopRadio, 0);
            this.Controls.SetChildIndex(this._moveToBottomRadio, 0);
            this.Controls.SetChildIndex(this._customUpRadio, 0);
            this.Controls.SetChildIndex(this._customDownRadio, 0);
            this.Controls.SetChildIndex(this._specificRadio, 0);
            this.Controls.SetChildIndex(this._specificTextBox, 0);
            this.Controls.SetChildIndex(this._customDownTextBox, 0);
            this.Controls.SetChildIndex(this._customUpTextBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// All seven radios use this handler, not just the specific radio, so any change of
        /// selection refreshes the enabled state.
        /// </summary>
        private void _specificRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableAndDisable();
        }

        private void _customUpTextBox_TextChanged(object sender, System.EventArgs e)
        {
            EnableAndDisable();
        }

        private void _customDownTextBox_TextChanged(object sender, System.EventArgs e)
        {
            EnableAndDisable();
        }

        private void _specificTextBox_TextChanged(object sender, System.EventArgs e)
        {
            EnableAndDisable();
        }

        /// <summary>
        /// The designer sets the OK button's DialogResult to None, so a click does not close the
        /// dialog by itself. Only this handler sets OK and closes, and for a number-taking kind
        /// only when ParseInput gives more than zero; for example, 0 or an empty box (-1) shows the
        /// error and leaves the dialog open.
        /// </summary>
        private void _okButton_Click(object sender, System.EventArgs e)
        {
            if (_customDownRadio.Checked ||
                _customUpRadio.Checked ||
                _specificRadio.Checked)
            {
                if (ParseInput() <= 0)
                {
                    MessageBox.Show(Resources.ValueLargerThanZeroError, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                }
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }
    }
}
