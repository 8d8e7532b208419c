/*
 * Dialog with one check box, preset by the constructor and read back through Blank.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
    public partial class EnterEditModeDoalog : CommandDialog
    {
        public bool Blank { get { return _blankPageCheck.Checked; } }

        public EnterEditModeDoalog(bool blank)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the check box.
            _blankPageCheck.Checked = blank;
        }
    }
}
