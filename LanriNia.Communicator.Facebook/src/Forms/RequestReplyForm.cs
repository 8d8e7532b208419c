/*
 * Dialog to confirm or ignore a request. The constructor checks one of the two buttons based on a
 * flag, and the radio handlers copy the choice into Reply.
 */
using System;
using System.Windows.Forms;

using LanriNia.Communicator.Facebook.Properties;

namespace LanriNia.Communicator.Facebook.Forms
{
    public partial class RequestReplyForm : LanriNia.Communicator.PluginUtilities.CommandDialog
    {
        public RequestReplyForm(bool confirm)
        {
            InitializeComponent();

            // true selects Confirm and false selects Ignore, so Reply is already set by the time
            // the form is shown.
            if (confirm)
            {
                radioConfirm.Checked = true;
            }
            else
            {
                radioIgnore.Checked = true;
            }
        }

        #region Public properties

        public RequestReplyType Reply { get; private set; }

        #endregion

        #region UI events

        private void RadioConfirmCheckedChanged(object sender, EventArgs e)
        {
            Reply = RequestReplyType.Confirm;
        }

        private void RadioIgnoreCheckedChanged(object sender, EventArgs e)
        {
            Reply = RequestReplyType.Ignore;
        }

        /// <summary>
        /// Closes the dialog, and Reply already holds the current choice.
        /// </summary>
        private void ButtonOkClick(object sender, EventArgs e)
        {
            // close a dialog
            Close();
        }

        #endregion
    }
}
