/*
 * Dialog for answering an invitation as attending, maybe attending or not attending. The
 * constructor checks the button for the given reply, and each button's CheckedChanged handler
 * stores its value in Reply, which the caller reads once the dialog closes.
 */
using System;
using System.Windows.Forms;

using LanriNia.Communicator.Facebook.Properties;

namespace LanriNia.Communicator.Facebook.Forms
{
    public partial class ReplyOptions : LanriNia.Communicator.PluginUtilities.CommandDialog
    {
        public ReplyOptions(RsvpReply selectedOption)
        {
            InitializeComponent();

            // Only three replies have a button. Any other value, such as NotReplied, leaves all
            // three unchecked and Reply at its default until the user picks one.
            switch (selectedOption)
            {
                case(RsvpReply.Attending):
                    Attending.Checked = true;
                    break;
                case(RsvpReply.MaybeAttending):
                    MaybeAttending.Checked = true;
                    break;
                case(RsvpReply.NotAttending):
                    NotAttending.Checked = true;
                    break;
            }
        }

        #region Public properties

        public RsvpReply Reply { get; private set; }

        #endregion

        #region UI events

        private void RsvpOptionsLoad(object sender, EventArgs e)
        {
        }

        private void AttendingCheckedChanged(object sender, EventArgs e)
        {
            Reply = RsvpReply.Attending;
        }

        private void MaybeAttendingCheckedChanged(object sender, EventArgs e)
        {
            Reply = RsvpReply.MaybeAttending;
        }

        private void NotAttendingCheckedChanged(object sender, EventArgs e)
        {
            Reply = RsvpReply.NotAttending;
        }

        #endregion
    }
}
