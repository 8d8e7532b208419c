/*
 * Presents the three phone number usages as radio buttons in a command dialog, and the
 * PhoneNumberUsage property converts between the enum and the checked button.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.ContactsPlugin
{
    /// <summary>
    /// Represents a Dialog designed for setting the phone number usage.
    /// </summary>
    public partial class SelectPhoneNumberUsageCommandDialog : CommandDialog
    {
        internal SelectPhoneNumberUsageCommandDialog()
            : base()
        {
            InitializeComponent();
        }

        ~SelectPhoneNumberUsageCommandDialog()
        {

        }
        
        /// <summary>
        /// The getter checks text messaging first, then calling only, so any other state, including
        /// no button checked, reads as Both.
        /// </summary>
        internal VSCommunicatorLib.PhoneNumberUsage PhoneNumberUsage
        {
            get
            {
                if (this.textMessagingRadio.Checked)
                {
                    return VSCommunicatorLib.PhoneNumberUsage.PhoneNumberUsageTextMessageOnly;
                }
                else if (this.callingOnlyRadio.Checked)
                {
                    return VSCommunicatorLib.PhoneNumberUsage.PhoneNumberUsageCallingOnly;
                }
                
                return VSCommunicatorLib.PhoneNumberUsage.PhoneNumberUsageBoth;
            }
            set
            {
                // Any value other than the two single-purpose usages checks the Both button, so an
                // unknown value reads back as Both.
                switch (value)
                {
                    case VSCommunicatorLib.PhoneNumberUsage.PhoneNumberUsageTextMessageOnly:
                        this.textMessagingRadio.Checked = true;
                        break;
                    case VSCommunicatorLib.PhoneNumberUsage.PhoneNumberUsageCallingOnly:
                        this.callingOnlyRadio.Checked = true;
                        break;
                    default:
                        this.bothRadio.Checked = true;
                        break;
                }
            }
        }
    }
}
