/*
 * Dialog that lets the user pick up or down for a move command. IsUp reports the up radio's state.
 * The constructor sets the caption and checks one radio, and because both radios share the dialog
 * as parent, checking one clears the other.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.Commands.Dialogs
{
    public partial class UpDownDialog : CommandDialog
    {
        public bool IsUp
        {
            get { return _upRadio.Checked; }
        }
        public UpDownDialog(string name, bool isUp)
            :base()
        {
            InitializeComponent();
            DialogText = name;
            if (isUp)
            {
                _upRadio.Checked = true;
            }
            else
            {
                _downRadio.Checked = true;
            }
        }
    }
}
