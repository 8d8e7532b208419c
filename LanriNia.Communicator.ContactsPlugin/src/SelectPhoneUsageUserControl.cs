/*
 * Provides the button-properties panel for choosing a phone number usage, with three radio buttons
 * mapped to the enum through the PhoneNumberUsage property.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ContactsPlugin
{
    public partial class SelectPhoneUsageUserControl : ButtonPropertiesUserControl
    {
        internal SelectPhoneUsageUserControl()
            : base()
        {
            InitializeComponent();
        }

        internal VSCommunicatorLib.PhoneNumberUsage PhoneNumberUsage
        {
            get
            {
                // Text messaging is checked first, then calling only, so if no radio is checked
                // the getter returns Both.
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
                // There is no default branch, so a value outside the three usages leaves the
                // radios unchanged, and the getter then returns the earlier selection, or Both if
                // none was checked.
                switch (value)
                {
                    case VSCommunicatorLib.PhoneNumberUsage.PhoneNumberUsageTextMessageOnly:
                        this.textMessagingRadio.Checked = true;
                        break;
                    case VSCommunicatorLib.PhoneNumberUsage.PhoneNumberUsageCallingOnly:
                        this.callingOnlyRadio.Checked = true;
                        break;
                    case VSCommunicatorLib.PhoneNumberUsage.PhoneNumberUsageBoth:
                        this.bothCallingTextMessagingRadio.Checked = true;
                        break;
                }
            }
        }
    }
}
