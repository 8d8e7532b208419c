/*
 * Lets the user choose Page1, Page2 or Toggle with three radio buttons and exposes the choice as a
 * Kana50Page value for the command being edited.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.ImePlugin.Actions;

namespace LanriNia.Communicator.ImePlugin.Dialogs
{
    public partial class SetHiragana50KeyboardPageDialog : CommandDialog
    {
        public SetHiragana50KeyboardPageDialog()
        {
            InitializeComponent();
        }

        public Kana50Page Kana50Page
        {
            get
            {
                // If neither Page1 nor Page2 is checked, including when no radio is checked at
                // all, the getter reports Toggle.
                if (this.radioButtonPage1.Checked)
                {
                    return Kana50Page.Page1;
                }
                else if (this.radioButtonPage2.Checked)
                {
                    return Kana50Page.Page2;
                }
                else
                    return Kana50Page.Toggle;
            }

            set
            {
                // Checking one radio clears the others in the same container. A value outside the
                // three cases leaves the selection unchanged.
                switch (value)
                {
                    case Kana50Page.Page1:
                        this.radioButtonPage1.Checked = true;
                        break;
                    case Kana50Page.Page2:
                        this.radioButtonPage2.Checked = true;
                        break;
                    case Kana50Page.Toggle:
                        this.radioButtonToggle.Checked = true;
                        break;
                }
            }
        }
    }
}
