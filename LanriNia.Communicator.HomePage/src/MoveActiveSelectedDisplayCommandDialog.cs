/*
 * A dialog that collects a move destination and a content context. The constructor fills the
 * context chooser from the given document. Destination maps the four radio buttons to a
 * MoveDestination value and back. The OK button follows the chooser's validity event, so it can be
 * pressed only while the chosen context is valid.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.HomePage
{
    public partial class MoveActiveSelectedDisplayCommandDialog : CommandDialog
    {
        public MoveActiveSelectedDisplayCommandDialog(HomePageDocument document)
        {
            // Must run first because it creates _contextChooser, which the next line fills.
            InitializeComponent();

            _contextChooser.PopulateContentContext(true, document);
        }

        internal MoveDestination Destination
        {
            get
            {
                // Checked in the order Up, Down, Top, Bottom. If none is checked, Up is returned,
                // although the designer starts with Top checked.
                if (_upRadio.Checked)
                    return MoveDestination.Up;
                else if (_downRadio.Checked)
                    return MoveDestination.Down;
                else if (_topRadio.Checked)
                    return MoveDestination.Top;
                else if (_bottomRadio.Checked)
                    return MoveDestination.Bottom;
                else
                    return MoveDestination.Up;
            }
            set
            {
                switch (value)
                {
                    case MoveDestination.Up:
                        _upRadio.Checked = true;
                        break;
                    case MoveDestination.Down:
                        _downRadio.Checked = true;
                        break;
                    case MoveDestination.Top:
                        _topRadio.Checked = true;
                        break;
                    case MoveDestination.Bottom:
                        _bottomRadio.Checked = true;
                        break;
                    // Values outside the four known destinations select Up, which matches the
                    // getter's fallback.
                    default:
                        _upRadio.Checked = true;
                        break;
                }
            }
        }
        ///	<summary>
        ///	Gets/sets the ContentContextName.
        ///	</summary>
        public string ContentContextName
        {
            get
            {
                // Passes straight through to the chooser, with no validation here.
                return _contextChooser.SelectedContentContextName;
            }
            set
            {
                _contextChooser.SelectedContentContextName = value;
            }
        }

        private void _contextChooser_ContentContextChangedValidityEvent(bool isValid)
        {
            // OK is enabled only while the chooser reports a valid context.
            _okButton.Enabled = isValid;
        }
    }
}
