/*
 * Lets the user pick one of three activation types with radio buttons and exposes the choice as an
 * ActivationType for the check-box button's editor.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.CoreSettings.Properties;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
    public partial class ActivationTypeCheckBoxUserControl : ButtonPropertiesUserControl
    {
        public ActivationTypeCheckBoxUserControl()
        {
            InitializeComponent();
        }

        public ActivationType CurrentType
        {
            get
            {
                // Dwell is the fallback, so the getter reports Dwell when no radio button is
                // checked, as happens right after construction.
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
                // Any value other than Switch or Blink checks the Dwell button.
                if (value == ActivationType.Switch)
                {
                    _radioButtonSwitch.Checked = true;
                }
                else if (value == ActivationType.Blink)
                {
                    _radioButtonBlink.Checked = true;
                }
                else
                {
                    _radioButtonDwell.Checked = true;
                }
            }
        }
    }
}
