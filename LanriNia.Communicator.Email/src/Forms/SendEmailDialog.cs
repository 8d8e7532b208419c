/*
 * Collects an email's receiver, subject and body, plus a flag saying the body should come from the
 * message window instead of the text box. Callers set the properties before showing the dialog and
 * read them back after it closes; the OK and Cancel buttons come from the CommandDialog base.
 * Contacts must be assigned before Load, which turns contact addresses and names into autocomplete
 * suggestions for the receiver box. The checkbox handler keeps the body box's enabled state in
 * step with the flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using LanriNia.Communicator.Email.Engine;

namespace LanriNia.Communicator.Email.Forms
{
	internal class SendEmailDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
    {
        private Contacts _contacts = null;
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ToolTip ToolTip1;
        public System.Windows.Forms.Label lblSubject;
        public System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.CheckBox _bodyFromMessageWindow;
        private System.Windows.Forms.TextBox _body;
        private System.Windows.Forms.TextBox _subject;
        private System.Windows.Forms.TextBox _receiver;

        /// <summary>
        /// Must be set before the dialog loads, because autocomplete is built only in Load. When it
        /// is null, the receiver box has no suggestions.
        /// </summary>
        public Contacts Contacts
        {
            set
            {
                _contacts = value;
            }
        }

        /// <summary>
        /// Setting this raises CheckedChanged only when the value actually changes, and that
        /// handler then enables or disables the body box.
        /// </summary>
        public bool BodyFromMessageWindow
        {
            get
            {
                return _bodyFromMessageWindow.Checked;
            }
            set
            {
                _bodyFromMessageWindow.Checked = value;
            }
        }

        public string Body
        {
            get
            {
                return _body.Text;
            }
            set
            {
                _body.Text = value;
            }
        }

        public string Subject
        {
            get
            {
                return _subject.Text;
            }
            set
            {
                _subject.Text = value;
            }
        }

        /// <summary>
        /// Returns the raw text, which may be an address or a contact name picked from
        /// autocomplete, because both are offered; nothing here resolves a name to an address.
        /// </summary>
        public string Receiver
        {
            get
            {
                return _receiver.Text;
            }
            set
            {
                _receiver.Text = value;
            }
        }

        private void _bodyFromMessageWindow_CheckedChanged(object sender, System.EventArgs e)
        {
            // The body box is disabled rather than cleared. Body still returns whatever text it
            // held.
            _body.Enabled = !_bodyFromMessageWindow.Checked;
        }

        private void SendEmailDialog_Load(object sender, System.EventArgs e)
        {
            if (_contacts != null)
            {
                AutoCompleteStringCollection items = new AutoCompleteStringCollection();
                for (int i = 0; i < _contacts.Count; i++)
                {
                    Contact contact = _contacts[i];
                    items.Add(contact.EmailAddress);
                    // A name is offered only when it is non-empty and differs from the address. A
                    // contact whose name equals its address adds one entry, and a contact with a
                    // distinct name adds two.
                    if ((contact.Name != contact.EmailAddress) && (contact.Name != ""))
                    {
                        items.Add(contact.Name);
                    }
                }

                // CustomSource must be chosen for AutoCompleteCustomSource to be used, and
                // SuggestAppend both lists and completes matches.
                _receiver.AutoCompleteSource = AutoCompleteSource.CustomSource;
                _receiver.AutoCompleteCustomSource = items;
                _receiver.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public SendEmailDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The components container owns ToolTip1, so disposing it here also releases the tooltip.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool Disposing)
        {
            if (Disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(Disposing);
        }

        /// <summary>
        /// Most sizes, positions and texts come from the form's resource file through
        /// ApplyResources. Each SetChildIndex call moves its control to index 0, so the last
        /// control moved ends up frontmost in the z-order.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendEmailDialog));
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._body = new System.Windows.Forms.TextBox();
            this._subject = new System.Windows.Forms.TextBox();
            this._receiver = new System.Windows.Forms.TextBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this._bodyFromMessageWindow = new System.Windows.Forms.CheckBox();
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
            // _body
            // 
            this._body.AcceptsReturn = true;
            this._body.BackColor = System.Drawing.SystemColors.Window;
            this._body.Cursor = System.Windows.Forms.Cursors.IBeam;
            this._body.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this._body, "_body");
            this._body.Name = "_body";
            // 
            // _subject
            // 
            this._subject.BackColor = System.Drawing.SystemColors.Window;
            this._subject.Cursor = System.Windows.Forms.Cursors.IBeam;
            this._subject.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this._subject, "_subject");
            this._subject.Name = "_subject";
            // 
            // _receiver
            // 
            this._receiver.BackColor = System.Drawing.SystemColors.Window;
            this._receiver.Cursor = System.Windows.Forms.Cursors.IBeam;
            this._receiver.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this._receiver, "_receiver");
            this._receiver.Name = "_receiver";
            // 
            // lblSubject
            // 
            this.lblSubject.BackColor = System.Drawing.SystemColors.Control;
            this.lblSubject.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSubject.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lblSubject, "lblSubject");
            this.lblSubject.Name = "lblSubject";
            // 
            // lblTo
            // 
            this.lblTo.BackColor = System.Drawing.SystemColors.Control;
            this.lblTo.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTo.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
            // 
            // _bodyFromMessageWindow
            // 
            resources.ApplyResources(this._bodyFromMessageWindow, "_bodyFromMessageWindow");
            this._bodyFromMessageWindow.Name = "_bodyFromMessageWindow";
            this._bodyFromMessageWindow.UseVisualStyleBackColor = true;
            this._bodyFromMessageWindow.CheckedChanged += new System.EventHandler(this._bodyFromMessageWindow_CheckedChanged);
            // 
            // SendEmailDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._bodyFromMessageWindow);
            this.Controls.Add(this._body);
            this.Controls.Add(this._subject);
            this.Controls.Add(this._receiver);
            this.Controls.Add(this.lblSubject);
            this.Controls.Add(this.lblTo);
            this.Name = "SendEmailDialog";
            this.Load += new System.EventHandler(this.SendEmailDialog_Load);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.lblTo, 0);
            this.Controls.SetChildIndex(this.lblSubject, 0);
            this.Controls.SetChildIndex(this._receiver, 0);
            this.Controls.SetChildIndex(this._subject, 0);
            this.Controls.SetChildIndex(this._body, 0);
            this.Controls.SetChildIndex(this._bodyFromMessageWindow, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
