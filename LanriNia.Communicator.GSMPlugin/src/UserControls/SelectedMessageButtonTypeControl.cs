/*
 * Lets the user pick one of five properties of a selected message from a list box and exposes that
 * choice as a SelectedMessageProperty value through the internal Property. The constructor fills
 * the list in a fixed order and selects the first entry. The getter turns the list position into
 * the enum value, and the setter turns an enum value back into a list position. The designer code
 * creates the list box and wires the Load and SelectedIndexChanged handlers, both of which are
 * empty.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.GSMPlugin.Properties;

namespace LanriNia.Communicator.GSMPlugin.UserControls
{
    public partial class SelectedMessageButtonTypeControl : ButtonPropertiesUserControl
    {        
        public SelectedMessageButtonTypeControl()
        {
            // This call must run first because it creates the properties list box that the
            // following lines fill; without it they would throw a NullReferenceException.
            InitializeComponent();

            // List positions 0 to 4 match these five items in order, and the switches below use
            // those positions, so reorder all three together.
            properties.Items.Add(Resources.SelectedMessagePropertyMessageText);
            properties.Items.Add(Resources.SelectedMessagePropertyReceivers);
            properties.Items.Add(Resources.SelectedMessagePropertyReceiverPicture);
            properties.Items.Add(Resources.SelectedMessagePropertyReceivedDate);
            properties.Items.Add(Resources.SelectedMessagePropertyReceivedDateRelative);
            // Selecting index 0 here makes a freshly built control report MessageText from
            // Property until the user or the setter changes it.
            properties.SelectedIndex = 0;
        }

        /// <summary>
        /// This handler is empty but the designer subscribes to it by name, so deleting it also
        /// means removing that subscription.
        /// </summary>
        private void SelectedMessageButtonTypeControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This handler is empty and is likewise referenced by the designer code.
        /// </summary>
        private void properties_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// For the five known values the getter and setter undo each other; for example, setting
        /// TimeStamp selects index 3, and reading Property then returns TimeStamp.
        /// </summary>
        internal ButtonTypes.SelectedMessageButtonType.SelectedMessageProperty Property
        {
            get
            {
                // SelectedIndex is -1 when no item is selected; that value and any index other
                // than 0 to 4 fall through to the default branch.
                switch (properties.SelectedIndex)
                {
                    case 0:
                        return ButtonTypes.SelectedMessageButtonType.SelectedMessageProperty.MessageText;
                    case 1:
                        return ButtonTypes.SelectedMessageButtonType.SelectedMessageProperty.Recipient;
                    case 2:
                        return ButtonTypes.SelectedMessageButtonType.SelectedMessageProperty.RecipientPicture;
                    case 3:
                        return ButtonTypes.SelectedMessageButtonType.SelectedMessageProperty.TimeStamp;
                    case 4:
                        return ButtonTypes.SelectedMessageButtonType.SelectedMessageProperty.TimeStampDescriptive;
                    default:
                        // When nothing is selected, the getter returns Recipient, even though the
                        // constructor's default selection is MessageText.
                        return ButtonTypes.SelectedMessageButtonType.SelectedMessageProperty.Recipient;
                }
            }
            set
            {
                switch (value)
                {
                    case ButtonTypes.SelectedMessageButtonType.SelectedMessageProperty.MessageText:
                        properties.SelectedIndex = 0;
                        break;
                    case ButtonTypes.SelectedMessageButtonType.SelectedMessageProperty.Recipient:
                        properties.SelectedIndex = 1;
                        break;
                    case ButtonTypes.SelectedMessageButtonType.SelectedMessageProperty.RecipientPicture:
                        properties.SelectedIndex = 2;
                        break;
                    case ButtonTypes.SelectedMessageButtonType.SelectedMessageProperty.TimeStamp:
                        properties.SelectedIndex = 3;
                        break;
                    case ButtonTypes.SelectedMessageButtonType.SelectedMessageProperty.TimeStampDescriptive:
                        properties.SelectedIndex = 4;
                        break;
                    default:
                        // Unknown values reset to the first item, unlike the new-message control,
                        // which leaves the selection alone.
                        properties.SelectedIndex = 0;
                        break;
                }
            }
        }
    }
}
