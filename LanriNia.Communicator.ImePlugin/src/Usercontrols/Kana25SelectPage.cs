/*
 * Maps three radio buttons to a page number from 1 to 3 through PageNumber, so callers can store
 * and restore the selection as an int.
 */
using System.Windows.Forms;

using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ImePlugin.Usercontrols
{
    public partial class Kana25SelectPage : ButtonPropertiesUserControl
    {
        public int PageNumber
        {
            get
            {
                // The buttons are checked in the order page 1, then page 2. When neither is
                // checked, including when no button is checked at all, the getter reports 3.
                if (radioButtonPage1.Checked)
                {
                    return 1;
                }
                if (radioButtonPage2.Checked)
                {
                    return 2;
                }
                return 3;
            }
            set
            {
                // Only 2 and 3 select their own buttons. Any other value, such as 0 or 5, falls
                // through to page 1, so reading the property after writing 5 returns 1.
                if (value == 2)
                {
                    radioButtonPage2.Checked = true;
                    return;
                }
                if (value == 3)
                {
                    radioButtonPage3.Checked = true;
                    return;
                }

                radioButtonPage1.Checked = true;
            }
        }

        public Kana25SelectPage()
        {
            InitializeComponent();
        }
    }
}
