using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.GSMPlugin.Properties;

namespace LanriNia.Communicator.GSMPlugin.Forms
{
    internal class SendTextMessageDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
    {
        #region Fields

        private IContainer components;
        public ToolTip ToolTip1;
        public Label lblTo;
        private CheckBox _bodyFromMessageWindow;
        private TextBox _body;
        private TextBox _receiver;

        #endregion

        #region Constructors

        [DebuggerNonUserCode]
        public SendTextMessageDialog()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        [DebuggerNonUserCode]
        protected override void Dispose(bool Disposing)
        {
            if (Disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(Disposing);
        }

        // Required by the Windows Form Designer
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SendTextMessageDialog));
            this.ToolTip1 = new ToolTip(this.components);
            this._body = new TextBox();
            this._receiver = new TextBox();
            this.lblTo = new Label();
            this._bodyFromMessageWindow = new CheckBox();
            base.SuspendLayout();

            resources.ApplyResources(base._cancelButton, "_cancelButton");
            resources.ApplyResources(base._okButton, "_okButton");
            this._body.AcceptsReturn = true;
            this._body.BackColor = SystemColors.Window;
            this._body.Cursor = Cursors.IBeam;
            this._body.ForeColor = SystemColors.WindowText;
            resources.ApplyResources(this._body, "_body");
            this._body.Name = "_body";
            this._receiver.BackColor = SystemColors.Window;
            this._receiver.Cursor = Cursors.IBeam;
            this._receiver.ForeColor = SystemColors.WindowText;
            resources.ApplyResources(this._receiver, "_receiver");
            this._receiver.Name = "_receiver";
            this.lblTo.BackColor = SystemColors.Control;
            this.lblTo.Cursor = Cursors.Default;
            this.lblTo.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
            resources.ApplyResources(this._bodyFromMessageWindow, "_bodyFromMessageWindow");
            this._bodyFromMessageWindow.Name = "_bodyFromMessageWindow";
            this._bodyFromMessageWindow.UseVisualStyleBackColor = true;
            this._bodyFromMessageWindow.CheckedChanged += new System.EventHandler(this._bodyFromMessageWindow_CheckedChanged);
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this._bodyFromMessageWindow);
            base.Controls.Add(this._body);
            base.Controls.Add(this._receiver);
            base.Controls.Add(this.lblTo);
            base.Name = "SendTextMessageDialog";
            base.Controls.SetChildIndex(_okButton, 0);
            base.Controls.SetChildIndex(_cancelButton, 0);
            base.Controls.SetChildIndex(this.lblTo, 0);
            base.Controls.SetChildIndex(this._receiver, 0);
            base.Controls.SetChildIndex(this._body, 0);
            base.Controls.SetChildIndex(this._bodyFromMessageWindow, 0);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void _bodyFromMessageWindow_CheckedChanged(object sender, System.EventArgs e)
        {
            _body.Enabled = !_bodyFromMessageWindow.Checked;
        }

        #endregion

        #region Properties

        public bool BodyFromMessageWindow
        {
            get { return this._bodyFromMessageWindow.Checked; }
            set { this._bodyFromMessageWindow.Checked = value; }
        }

        public string Body
        {
            get { return this._body.Text; }
            set { this._body.Text = value; }
        }

        public string Receiver
        {
            get { return this._receiver.Text; }
            set { this._receiver.Text = value; }
        }

        #endregion

    }
}
