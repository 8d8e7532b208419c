/*
 * Dialog that lets the user pick one of four move destinations with radio buttons. The choice is
 * read and written as a MoveDestination value through the Destination property.
 */
using System.Windows.Forms;

using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.ContactsPlugin.Commands.Dialogs
{
    public partial class MoveSelectedContactCommandDialog : CommandDialog
    {
        public MoveSelectedContactCommandDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The getter checks Up, Down, Top and Bottom in that order and falls back to Up when no
        /// radio button is checked.
        /// </summary>
        internal MoveDestination Destination
        {
            get
            {
                if (_upRadio.Checked)
                {
                    return MoveDestination.Up;
                }
                else if (_downRadio.Checked)
                {
                    return MoveDestination.Down;
                }
                else if (_topRadio.Checked)
                {
                    return MoveDestination.Top;
                }
                else if (_bottomRadio.Checked)
                {
                    return MoveDestination.Bottom;
                }

                return MoveDestination.Up;
            }
            set
            {
                // Checking one radio button unchecks its siblings in the same container, so only
                // the last value set stays selected. Any value other than Down, Top or Bottom
                // selects Up.
                switch (value)
                {
                    case MoveDestination.Down:
                        _downRadio.Checked = true;
                        break;
                    case MoveDestination.Top:
                        _topRadio.Checked = true;
                        break;
                    case MoveDestination.Bottom:
                        _bottomRadio.Checked = true;
                        break;
                    case MoveDestination.Up:
                    default:
                        _upRadio.Checked = true;
                        break;
                }
            }
        }
    }
}
