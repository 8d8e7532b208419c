/*
 * Dialog for choosing what the quit command does afterwards: return to the previous display, or go
 * to a named page. The two radio buttons back GoToPreviousDisplay, and the read-only page name box
 * is filled only by the page selector button or emptied by the clear button. The radio and text
 * change handlers keep one rule: OK is enabled unless the page option is chosen with an empty page
 * name. The DisplayDocument passed in is used only to open the page selector.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.TextFiles.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.TextFiles
{
    public class QuitCommandDialog : PluginUtilities.CommandDialog
    {
        /// <summary>
        /// Needed by button1_Click to reach the application's page selection dialog.
        /// </summary>
        private DisplayDocument _doc;
        private System.ComponentModel.IContainer components;

        private RadioButton _goToPreviousDisplayRadioButton;
        private RadioButton _goToPageRadioButton;
        private TextBox _pageNameTextBox;
        private Label label1;
        private Button button1;
        private Button _clearBtn;

        /// <summary>
        /// Creates a new CommandDialog
        /// </summary>
        public QuitCommandDialog(DisplayDocument doc)
        {
            InitializeComponent();
            _doc = doc;
        }

        /// <summary>
        /// The Go To Previous Display property
        /// </summary>
        public bool GoToPreviousDisplay
        {
            // Only the first radio button is read, so false always means the page option.
            get { return _goToPreviousDisplayRadioButton.Checked; }
            set 
            {
                if (value)
                {
                    // Radio buttons in the same container uncheck each other, so checking one
                    // clears the other and raises both CheckedChanged handlers.
                    _goToPreviousDisplayRadioButton.Checked = true;
                }
                else
                {
                    _goToPageRadioButton.Checked = true;
                }
            }
        }

        /// <summary>
        /// The Page Name property
        /// </summary>
        public string PageName
        {
            get { return _pageNameTextBox.Text; }
            set { _pageNameTextBox.Text = value; }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Show the page selector
            string selectedPage = _doc.Application.Dialogs.SelectPage(false);
            // An empty result leaves the current page name unchanged.
            if (!selectedPage.Equals(""))
            {
                _pageNameTextBox.Text = selectedPage;
            }
        }

        private void _goToPreviousDisplayRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The page controls are usable only while the page option is selected.
            _pageNameTextBox.Enabled = !_goToPreviousDisplayRadioButton.Checked;
            button1.Enabled = !_goToPreviousDisplayRadioButton.Checked;
            // OK stays disabled while the page option has no page name to go to.
            if (_pageNameTextBox.Text.Length == 0 && !_goToPreviousDisplayRadioButton.Checked)
            {
                _okButton.Enabled = false;
            }
            else
            {
                _okButton.Enabled = true;
            }
        }

        private void _clearBtn_Click(object sender, EventArgs e)
        {
            // Clearing raises TextChanged, which disables OK if the page option is selected.
            _pageNameTextBox.Text = "";
        }

        private void _pageNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Same rule as in the radio handler, reapplied whenever the page name changes.
            if (_pageNameTextBox.Text.Length == 0 && !_goToPreviousDisplayRadioButton.Checked)
            {
                _okButton.Enabled = false;
            }
            else
            {
                _okButton.Enabled = true;
            }
        }

        private void QuitCommandDialog_Load(object sender, EventArgs e)
        {
            // On load this can only enable OK, never disable it.
            if (_pageNameTextBox.Text.Length > 0 && _goToPageRadioButton.Checked)
            {
                _okButton.Enabled = true;
            }
        }

        private void _goToPageRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The clear button's state is set only here, so it follows the page option radio
            // button alone.
            button1.Enabled = _goToPageRadioButton.Checked;
            _clearBtn.Enabled = _goToPageRadioButton.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuitCommandDialog));
            this._goToPreviousDisplayRadioButton = new System.Windows.Forms.RadioButton();
            this._goToPageRadioButton = new System.Windows.Forms.RadioButton();
            this._pageNameTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this._clearBtn = new System.Windows.Forms.Button();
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
            // _goToPreviousDisplayRadioButton
            // 
            resources.ApplyResources(this._goToPreviousDisplayRadioButton, "_goToPreviousDisplayRadioButton");
            this._goToPreviousDisplayRadioButton.Name = "_goToPreviousDisplayRadioButton";
            this._goToPreviousDisplayRadioButton.TabStop = true;
            this._goToPreviousDisplayRadioButton.UseVisualStyleBackColor = true;
            this._goToPreviousDisplayRadioButton.CheckedChanged += new System.EventHandler(this._goToPreviousDisplayRadioButton_CheckedChanged);
            // 
            // _goToPageRadioButton
            // 
            resources.ApplyResources(this._goToPageRadioButton, "_goToPageRadioButton");
            this._goToPageRadioButton.Name = "_goToPageRadioButton";
            this._goToPageRadioButton.TabStop = true;
            this._goToPageRadioButton.UseVisualStyleBackColor = true;
            this._goToPageRadioButton.CheckedChanged += new System.EventHandler(this._goToPageRadioButton_CheckedChanged);
            // 
            // _pageNameTextBox
            // 
            resources.ApplyResources(this._pageNameTextBox, "_pageNameTextBox");
            this._pageNameTextBox.Name = "_pageNameTextBox";
            this._pageNameTextBox.ReadOnly = true;
            this._pageNameTextBox.TextChanged += new System.EventHandler(this._pageNameTextBox_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // _clearBtn
            // 
            resources.ApplyResources(this._clearBtn, "_clearBtn");
            this._clearBtn.Name = "_clearBtn";
            this._clearBtn.Click += new System.EventHandler(this._clearBtn_Click);
            // 
            // QuitCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._clearBtn);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._pageNameTextBox);
            this.Controls.Add(this._goToPreviousDisplayRadioButton);
            this.Controls.Add(this._goToPageRadioButton);
            this.Name = "QuitCommandDialog";
            this.Load += new System.EventHandler(this.QuitCommandDialog_Load);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._goToPageRadioButton, 0);
            this.Controls.SetChildIndex(this._goToPreviousDisplayRadioButton, 0);
            this.Controls.SetChildIndex(this._pageNameTextBox, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this._clearBtn, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
