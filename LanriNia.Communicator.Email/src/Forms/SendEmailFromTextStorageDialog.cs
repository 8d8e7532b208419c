/*
 * Asks for an email receiver for a text-storage command and returns the command with the receiver
 * appended in quotes, or an empty string on cancel. ShowDialog_Renamed sets the title and the
 * read-only description, clears the receiver box and assumes cancel. The OK and Cancel click
 * handlers set m_bCancel and hide the form, which ends the modal ShowDialog call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace LanriNia.Communicator.Email.Forms
{
    internal class SendEmailFromTextStorageDialog : LanriNia.Communicator.Utilities.Forms.OKCancleDialog
    {
        /// <summary>
        /// Set to true at the start of each ShowDialog_Renamed call, so closing the window any way
        /// other than OK counts as cancel.
        /// </summary>
        private bool m_bCancel;
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ToolTip ToolTip1;
        public System.Windows.Forms.TextBox txtDescription;
        public System.Windows.Forms.TextBox txtReceiver;
        public System.Windows.Forms.Label lblTo;

        public string ShowDialog_Renamed(ref string strCommand, ref string strDescription)
        {
            Text = strCommand;
            txtDescription.Text = strDescription;
            txtReceiver.Text = "";
            m_bCancel = true;

            ShowDialog();
            // Close runs after the modal call returns, because the OK and Cancel handlers only
            // hide the form.
            Close();

            if (!m_bCancel)
            {
                // For example, command send with receiver text team gives: send "team".
                return strCommand + " \"" + txtReceiver.Text + "\"";
            }
            else
            {
                return "";
            }
        }

        private void CancelButton_Renamed_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            m_bCancel = true;
            Hide();
        }

        private void DlgSendEmailFromTextStorage_Load(System.Object eventSender, System.EventArgs eventArgs)
        {
            lblTo.Text = LanriNia.Communicator.Email.Properties.Resources.DLG_SEND_EMAIL_TO;
            _okButton.Text = LanriNia.Communicator.Email.Properties.Resources.OK;
            _cancelButton.Text = LanriNia.Communicator.Email.Properties.Resources.CONFIGURE_CANCEL;
        }

        private void OKButton_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            m_bCancel = false;
            Hide();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public SendEmailFromTextStorageDialog()
        {
            InitializeComponent();
            // Handlers are attached here rather than in InitializeComponent; both hide the form,
            // which returns control to ShowDialog_Renamed.
            _okButton.Click += new System.EventHandler(OKButton_Click);
            _cancelButton.Click += new System.EventHandler(CancelButton_Renamed_Click);
        }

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

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendEmailFromTextStorageDialog));
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtReceiver = new System.Windows.Forms.TextBox();
            this.lblTo = new System.Windows.Forms.Label();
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
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.BackColor = System.Drawing.SystemColors.Info;
            this.txtDescription.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtDescription.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            // 
            // txtReceiver
            // 
            this.txtReceiver.AcceptsReturn = true;
            this.txtReceiver.BackColor = System.Drawing.SystemColors.Window;
            this.txtReceiver.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtReceiver.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.txtReceiver, "txtReceiver");
            this.txtReceiver.Name = "txtReceiver";
            // 
            // lblTo
            // 
            this.lblTo.BackColor = System.Drawing.SystemColors.Control;
            this.lblTo.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTo.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
            // 
            // SendEmailFromTextStorageDialog
            // 
            this.AcceptButton = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = null;
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtReceiver);
            this.Controls.Add(this.lblTo);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "SendEmailFromTextStorageDialog";
            this.Load += new System.EventHandler(this.DlgSendEmailFromTextStorage_Load);
            this.Controls.SetChildIndex(this.lblTo, 0);
            this.Controls.SetChildIndex(this.txtReceiver, 0);
            this.Controls.SetChildIndex(this.txtDescription, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
