/*
 * Provides a dialog that edits two spoken texts, one for when appointments are selected and one
 * for when none are, plus a wait-until-finished flag. Each token button inserts its own
 * two-character placeholder at the caret of the selected-appointments text box only. The default
 * button restores both texts from resources.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.CalendarPlugin.Dialogs
{
    public partial class SaySelectedAppointmentsAdvancedDialog : CommandDialog
    {
        public SaySelectedAppointmentsAdvancedDialog()
        {
            InitializeComponent();
        }

        public string NoAppointmentsSelectedText
        {
            get { return _noMessageSelectedText.Text; }
            set { _noMessageSelectedText.Text = value; }
        }

        public string AppointmentsSelectedText
        {
            get { return _messageSelectedText.Text; }
            set { _messageSelectedText.Text = value; }
        }
        
        public bool WaitUntilFinished
        {
            get { return _waitUntilFinished.Checked; }
            set { _waitUntilFinished.Checked = value; }
        }

        /// <summary>
        /// Replaces the current selection with text and leaves the caret just after it. Example: in
        /// "Hi X" with SelectionStart 3 and SelectionLength 1, inserting "%s" gives "Hi %s" with
        /// the caret at 5.
        /// </summary>
        private void InsertMessageSelectedText(string text)
        {
            string textBefore = _messageSelectedText.Text.Substring(0, _messageSelectedText.SelectionStart);
            string textAfter = _messageSelectedText.Text.Substring(_messageSelectedText.SelectionStart + _messageSelectedText.SelectionLength);
            // The start is saved first because assigning Text resets the TextBox selection.
            int cur = _messageSelectedText.SelectionStart;
            _messageSelectedText.Text = textBefore + text + textAfter;
            _messageSelectedText.SelectionLength = 0;
            _messageSelectedText.SelectionStart = cur + text.Length;
        }

        /// <summary>
        /// Each click handler below differs only in the token it inserts.
        /// </summary>
        private void _subjectButton_Click(object sender, EventArgs e)
        {
            InsertMessageSelectedText("%s");
        }

        private void _bodyButton_Click(object sender, EventArgs e)
        {
            InsertMessageSelectedText("%t");
        }

        private void _senderButton_Click(object sender, EventArgs e)
        {
            InsertMessageSelectedText("%e");
        }

        private void _pauseButton_Click(object sender, EventArgs e)
        {
            InsertMessageSelectedText("%p");
        }

        private void _receivedDateButton_Click(object sender, EventArgs e)
        {
            InsertMessageSelectedText("%d");
        }

        private void _simplifiedReceivedDateButton_Click(object sender, EventArgs e)
        {
            InsertMessageSelectedText("%i");
        }

        private void _defaultTextButton_Click(object sender, EventArgs e)
        {
            // Overwrites both boxes and discards any edits, but leaves the wait checkbox as it is.
            _messageSelectedText.Text = Properties.Resources.DefaultSpeakSelectedAppointment;
            _noMessageSelectedText.Text = Properties.Resources.DefaultSpeakNoSelectedAppointment;
        }
    }
}
