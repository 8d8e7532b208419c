/*
 * Dialog for choosing the page a command goes to. The page is picked through the application's
 * page selector, and PageName hands the chosen name to and from the caller. The text box is
 * read-only, so only the browse and clear buttons change it. Its TextChanged handler enables OK
 * only while a name is present.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CalendarPlugin.Dialogs
{
    public class EditAppointmentAndGotoCommandDialog : CommandDialog
    {
        System.ComponentModel.IContainer components;
        private Label label1;
        private Button _clearBtn;
        readonly DisplayDocument _doc;
        private Button button1;
        private TextBox _pageNameTextBox;

        public EditAppointmentAndGotoCommandDialog(DisplayDocument doc)
        {
            InitializeComponent();
            _doc = doc;
        }

        public String PageName
        {
            get
            {
                return _pageNameTextBox.Text;
            }
            set
            {
                _pageNameTextBox.Text = value;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            String fileName = _doc.Application.Dialogs.SelectPage(false);

            // An empty result is treated as cancelled and keeps the current page name.
            if (!fileName.Equals(""))
            {
                _pageNameTextBox.Text = fileName;
            }
            
        }

        private void _clearBtn_Click(object sender, EventArgs e)
        {
            _pageNameTextBox.Text = "";
        }

        /// <summary>
        /// This runs only when the text actually changes; a caller setting PageName to a non-empty
        /// value also enables OK this way.
        /// </summary>
        private void _pageNameTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_pageNameTextBox.Text.Length == 0)
            {
                _okButton.Enabled = false;
            }
            else
            {
                _okButton.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditAppointmentAndGotoCommandDialog));
            label1 = new Label();
            _clearBtn = new Button();
            button1 = new Button();
            _pageNameTextBox = new TextBox();
            SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(_cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(_okButton, "_okButton");
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // _clearBtn
            // 
            resources.ApplyResources(_clearBtn, "_clearBtn");
            _clearBtn.Name = "_clearBtn";
            _clearBtn.UseVisualStyleBackColor = true;
            _clearBtn.Click += _clearBtn_Click;
            // 
            // button1
            // 
            resources.ApplyResources(button1, "button1");
            button1.Name = "button1";
            button1.Click += button1_Click;
            // 
            // _pageNameTextBox
            // 
            resources.ApplyResources(_pageNameTextBox, "_pageNameTextBox");
            _pageNameTextBox.Name = "_pageNameTextBox";
            _pageNameTextBox.ReadOnly = true;
            _pageNameTextBox.TextChanged += _pageNameTextBox_TextChanged;
            // 
            // EditAppointmentAndGotoCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(label1);
            Controls.Add(_clearBtn);
            Controls.Add(button1);
            Controls.Add(_pageNameTextBox);
            Name = "EditAppointmentAndGotoCommandDialog";
            Controls.SetChildIndex(_okButton, 0);
            Controls.SetChildIndex(_cancelButton, 0);
            Controls.SetChildIndex(_pageNameTextBox, 0);
            Controls.SetChildIndex(button1, 0);
            Controls.SetChildIndex(_clearBtn, 0);
            Controls.SetChildIndex(label1, 0);
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
