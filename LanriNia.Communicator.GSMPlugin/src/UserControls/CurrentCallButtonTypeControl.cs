/*
 * Shows five call property labels in a list and maps the selected row to a CurrentCallProperty
 * value by a plain cast of its index.
 */
using System.Windows.Forms;
using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.GSMPlugin.UserControls
{
    public partial class CurrentCallButtonTypeControl : ButtonPropertiesUserControl
    {
        public CurrentCallButtonTypeControl()
        {
            InitializeComponent();

            // Row order matters: Property casts row index i to enum value i, so inserting or
            // reordering rows shifts every stored choice.
            properties.Items.Add(Resources.CallPropertyRecipient);
            properties.Items.Add(Resources.CallPropertyRecipientPicture);
            properties.Items.Add(Resources.CallPropertyStatus);
            properties.Items.Add(Resources.CallPropertyStatusPicture);
            properties.Items.Add(Resources.CallPropertyDuration);
            properties.SelectedIndex = 0;
        }

        internal ButtonTypes.CurrentCallButtonType.CurrentCallProperty Property
        {
            get
            {
                return (ButtonTypes.CurrentCallButtonType.CurrentCallProperty)properties.SelectedIndex;
            }
            set
            {
                // Values above 4 or below -1 make the list box throw; -1 clears the selection.
                properties.SelectedIndex = (int)value;
            }
        }
    }
}
