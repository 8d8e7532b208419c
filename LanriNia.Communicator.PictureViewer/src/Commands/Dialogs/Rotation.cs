/*
 * Lets the user choose a left or right rotation, preselecting the previous direction, and reads
 * the choice back through SelectedRotationDirection.
 */
using System.Windows.Forms;

namespace LanriNia.Communicator.PictureViewer.Commands.Dialogs
{
    public partial class Rotation : LanriNia.Communicator.PluginUtilities.CommandDialog
    {
        public RotationDirection SelectedRotationDirection
        {
            get
            {
                // Only the left radio is tested, so every other state reports right.
                if (_leftRadioButton.Checked)
                {
                    return RotationDirection.left;
                }
                return RotationDirection.right;
            }
        }

        public Rotation(string name, RotationDirection previous)
            : base()
        {
            this.InitializeComponent();
            this.DialogText = name;
            // There is no default branch: an undefined direction leaves both radios unchecked, and
            // the getter then reports right.
            switch (previous)
            {
                case RotationDirection.left:
                    _leftRadioButton.Checked = true;
                    break;
                case RotationDirection.right:
                    _rightRadioButton.Checked = true;
                    break;
            }
        }
    }
}
