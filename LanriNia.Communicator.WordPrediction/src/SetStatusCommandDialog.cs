/*
 * Lets the user choose how a SetStatusCommand changes state, mapping three radio buttons to the
 * NewStatus values Disable, Enable and Toggle through one read/write property.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.WordPrediction
{
    public partial class SetStatusCommandDialog : CommandDialog
    {
        public SetStatusCommandDialog()
        {
            InitializeComponent();
        }

        public SetStatusCommand.NewStatus NewStatus
        {
            // Disable is tested first, then Enable; anything else reads as Toggle, including the
            // case where no button is checked.
            get
            {
                if (_disableRadioButton.Checked)
                {
                    return SetStatusCommand.NewStatus.Disable;
                }
                else if (_enableRadioButton.Checked)
                {
                    return SetStatusCommand.NewStatus.Enable;
                }
                else
                {
                    return SetStatusCommand.NewStatus.Toggle;
                }
            }
            // Any value other than Disable or Enable checks the toggle button, so Toggle is the
            // fallback in both directions.
            set
            {
                if (value == SetStatusCommand.NewStatus.Disable)
                {
                    _disableRadioButton.Checked = true;
                }
                else if (value == SetStatusCommand.NewStatus.Enable)
                {
                    _enableRadioButton.Checked = true;
                }
                else
                {
                    _toggleRadioButton.Checked = true;
                }
            }
        }
    }
}
