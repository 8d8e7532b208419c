/*
 * Lets the user choose Page1, Page2 or Page3 with three radio buttons and exposes the choice as a
 * Kana25Page value for the command being edited.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.ImePlugin.Actions;

namespace LanriNia.Communicator.ImePlugin.Dialogs
{
    public partial class SetKana25KeyboardPageActionDialog : CommandDialog
    {
        public SetKana25KeyboardPageActionDialog()
        {
            InitializeComponent();
        }

        public Kana25Page Kana25Page
        {
            get
            {
                // If neither Page1 nor Page2 is checked, including when no radio is checked at
                // all, the getter reports Page3.
                if (this.radioButtonPage1.Checked)
                {
                    return Kana25Page.Page1;
                }
                else if (this.radioButtonPage2.Checked)
                {
                    return Kana25Page.Page2;
                }
                else
                    return Kana25Page.Page3;
            }

            set
            {
                // Checking one radio clears the others in the same container. A value outside the
                // three cases leaves the selection unchanged.
                switch (value)
                {
                    case Kana25Page.Page1:
                        this.radioButtonPage1.Checked = true;
                        break;
                    case Kana25Page.Page2:
                        this.radioButtonPage2.Checked = true;
                        break;
                    case Kana25Page.Page3:
                        this.radioButtonPage3.Checked = true;
                        break;
                }
            }
        }
    }
}
