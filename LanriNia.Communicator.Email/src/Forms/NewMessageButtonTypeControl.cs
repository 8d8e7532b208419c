/*
 * Lets the user pick which property of the message being composed a button displays: its text,
 * subject, receivers, main receiver picture, CC or BCC receivers, or attachment count. The
 * constructor fills a list box with seven captions in a fixed order. The Property accessor
 * converts between a list position and a NewMessageButtonType.NewMessageProperty value using that
 * same order.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.ButtonTypes.NewMessage;

namespace LanriNia.Communicator.Email.Forms {
    public partial class NewMessageButtonTypeControl : ButtonPropertiesUserControl {
        public NewMessageButtonTypeControl() {
            InitializeComponent();
            // The order of these Add calls defines the indices 0 to 6 used by both the getter and
            // the setter of Property. Inserting or reordering an entry requires updating both
            // switches.
            this.properties.Items.Add(Resources.NewMessagePropertyMessageText);
            this.properties.Items.Add(Resources.NewMessagePropertySubject);
            this.properties.Items.Add(Resources.NewMessagePropertyReceivers);
            this.properties.Items.Add(Resources.NewMessagePropertyMainReceiverPicture);
            this.properties.Items.Add(Resources.NewMessagePropertyCCReceivers);
            this.properties.Items.Add(Resources.NewMessagePropertyBCCReceivers);
            this.properties.Items.Add(Resources.NewMessagePropertyAttachmentCount);

            // Starts with the message text selected, so the getter has a valid index from the
            // start.
            this.properties.SelectedIndex = 0;
        }

        internal NewMessageButtonType.NewMessageProperty Property {
            get {
                // Index 0 maps to MessageText and index 6 to AttachmentCount. This mapping mirrors
                // the setter below.
                switch (properties.SelectedIndex) {
                    case 0:
                        return NewMessageButtonType.NewMessageProperty.MessageText;
                    case 1:
                        return NewMessageButtonType.NewMessageProperty.Subject;
                    case 2:
                        return NewMessageButtonType.NewMessageProperty.Receivers;
                    case 3:
                        return NewMessageButtonType.NewMessageProperty.MainReceiverPicture;
                    case 4:
                        return NewMessageButtonType.NewMessageProperty.CCReceivers;
                    case 5:
                        return NewMessageButtonType.NewMessageProperty.BCCReceivers;
                    case 6:
                        return NewMessageButtonType.NewMessageProperty.AttachmentCount;
                }

                // Reached when SelectedIndex is -1 or outside 0 to 6. It yields the enum's default
                // value, the member whose underlying number is 0.
                return new NewMessageButtonType.NewMessageProperty();
            }
            set {
                // A value not listed here leaves the current selection in place.
                switch (value) {
                    case NewMessageButtonType.NewMessageProperty.MessageText:
                        properties.SelectedIndex = 0;
                        break;
                    case NewMessageButtonType.NewMessageProperty.Subject:
                        properties.SelectedIndex = 1;
                        break;
                    case NewMessageButtonType.NewMessageProperty.Receivers:
                        properties.SelectedIndex = 2;
                        break;
                    case NewMessageButtonType.NewMessageProperty.MainReceiverPicture:
                        properties.SelectedIndex = 3;
                        break;
                    case NewMessageButtonType.NewMessageProperty.CCReceivers:
                        properties.SelectedIndex = 4;
                        break;
                    case NewMessageButtonType.NewMessageProperty.BCCReceivers:
                        properties.SelectedIndex = 5;
                        break;
                    case NewMessageButtonType.NewMessageProperty.AttachmentCount:
                        properties.SelectedIndex = 6;
                        break;
                }
            }
        }
    }
}
