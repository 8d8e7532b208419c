/*
 * Exposes a single check box as an int setting: checked reads as 1 and unchecked as 0.
 */
using System.Windows.Forms;

using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.GSMPlugin.UserControls
{
    public partial class ContactListUserControl : ButtonPropertiesUserControl
    {
        public ContactListUserControl()
        {
            InitializeComponent();
        }

        public int ShowContactPicture
        {
            get 
            {
                if (this.showPicture.Checked)
                    return 1;
                else
                    return 0;
            }
            set
            {
                // Only 1 checks the box; any other value, such as 2 or -1, unchecks it, so it then
                // reads back as 0.
                if (value == 1)
                    this.showPicture.Checked = true;
                else
                    this.showPicture.Checked = false;
            }
        }
    }
}
