/*
 * Command dialog with one checkbox. DefaultWithReminder reads and writes the checkbox directly, so
 * the caller sets it before showing the dialog and reads it back after OK.
 */
using System.Windows.Forms;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.CalendarPlugin.Dialogs
{
    public class NewAppointmentActionDialog : CommandDialog
    {
        System.ComponentModel.IContainer components;
        private CheckBox _defaultReminderCB;
        private Label label1;

        public NewAppointmentActionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// No separate field backs this, so the value is whatever the checkbox holds when it is
        /// read.
        /// </summary>
        public bool DefaultWithReminder
        {
            get { return _defaultReminderCB.Checked; }
            set { _defaultReminderCB.Checked = value; }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewAppointmentActionDialog));
            _defaultReminderCB = new CheckBox();
            label1 = new Label();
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
            // _defaultReminderCB
            // 
            resources.ApplyResources(_defaultReminderCB, "_defaultReminderCB");
            _defaultReminderCB.Name = "_defaultReminderCB";
            _defaultReminderCB.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // NewAppointmentActionDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_defaultReminderCB);
            Controls.Add(label1);
            Name = "NewAppointmentActionDialog";
            Controls.SetChildIndex(_okButton, 0);
            Controls.SetChildIndex(label1, 0);
            Controls.SetChildIndex(_cancelButton, 0);
            Controls.SetChildIndex(_defaultReminderCB, 0);
            ResumeLayout(false);
        }
    }
}
