/*
 * Wraps a CommandDialog with three radio buttons so ActivationTypeCommand can show and collect an
 * ActivationType. The designer checks Dwell at start.
 */
using System.Windows.Forms;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
    public partial class ActivationTypeDialog : CommandDialog
    {
        public ActivationTypeDialog()
        {
            InitializeComponent();
        }

        public ActivationType ActivationType
        {
            get
            {
                // Dwell is returned whenever neither Switch nor Blink is checked.
                ActivationType result = ActivationType.Dwell;
                if (_radioButtonSwitch.Checked)
                {
                    result = ActivationType.Switch;
                }
                else if (_radioButtonBlink.Checked)
                {
                    result = ActivationType.Blink;
                }
                return result;
            }

            set
            {
                // A value matching none of the three leaves the current selection as it was, which
                // after construction is Dwell.
                if (value == ActivationType.Dwell)
                {
                    _radioButtonDwell.Checked = true;
                }
                else if (value == ActivationType.Switch)
                {
                    _radioButtonSwitch.Checked = true;
                }
                else if (value == ActivationType.Blink)
                {
                    _radioButtonBlink.Checked = true;
                }
            }
        }
    }
}
