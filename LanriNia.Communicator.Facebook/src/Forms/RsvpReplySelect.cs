/*
 * Plain form for picking an RSVP answer, with no event handlers. Reply is read from the buttons'
 * Checked state each time it is asked for.
 */
using System.Windows.Forms;

using LanriNia.Communicator.Facebook.Properties;

namespace LanriNia.Communicator.Facebook.Forms
{
    public partial class RsvpReplySelect : Form
    {
        public RsvpReplySelect()
        {
            InitializeComponent();
        }

        #region Public properties

        public RsvpReply Reply 
        {
            get
            {
                if (Attending.Checked)
                {
                    return RsvpReply.Attending;
                }

                if (MaybeAttending.Checked)
                {
                    return RsvpReply.MaybeAttending;
                }

                // The Declined button maps to NotAttending. If no button is checked, the result is
                // NotReplied.
                if (Declined.Checked)
                {
                    return RsvpReply.NotAttending;
                }

                return RsvpReply.NotReplied;
            }
        }

        #endregion
    }
}
