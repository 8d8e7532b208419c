/*
 * Shows one radio button per toggleable option so ToggleGeneralOptionsCommand can let the user
 * choose which setting the command flips. The constructor selects the previously stored option.
 * The Option getter maps the checked button back to the enum, and the setter maps the enum to a
 * button.
 */
using System.Windows.Forms;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.CoreSettings
{
    public partial class ToggleGeneralOptionsDialog : CommandDialog
    {
        public ToggleGeneralOptionsDialog(ToggleGeneralOptionsCommand.GeneralOptionsEnum previous)
        {
            InitializeComponent();

            // Set after InitializeComponent, since the radio buttons do not exist before it.
            Option = previous;
        }

        public ToggleGeneralOptionsCommand.GeneralOptionsEnum Option
        {
            get
            {
                // Checked in a fixed order. HideMouseCursor is returned when its own button is
                // checked or when none of the others is.
                if (_disableRightClickRadioButton.Checked)
                {
                    return ToggleGeneralOptionsCommand.GeneralOptionsEnum.DisableRightClick;
                }
                if (_bigToolBarsRadioButton.Checked)
                {
                    return ToggleGeneralOptionsCommand.GeneralOptionsEnum.BigToolBars;
                }
                if (_onScreenRadioButton.Checked)
                {
                    return ToggleGeneralOptionsCommand.GeneralOptionsEnum.OnScreenKeyboard;
                }
                if (_startOnLogonRadio.Checked)
                {
                    return ToggleGeneralOptionsCommand.GeneralOptionsEnum.ShouldStartOnLogon;
                }
                return ToggleGeneralOptionsCommand.GeneralOptionsEnum.HideMouseCursor;
            }

            set
            {
                switch (value)
                {
                    case ToggleGeneralOptionsCommand.GeneralOptionsEnum.DisableRightClick:
                        _disableRightClickRadioButton.Checked = true;
                        break;

                    case ToggleGeneralOptionsCommand.GeneralOptionsEnum.BigToolBars:
                        _bigToolBarsRadioButton.Checked = true;
                        break;

                    case ToggleGeneralOptionsCommand.GeneralOptionsEnum.OnScreenKeyboard:
                        _onScreenRadioButton.Checked = true;
                        break;

                    case ToggleGeneralOptionsCommand.GeneralOptionsEnum.ShouldStartOnLogon:
                        _startOnLogonRadio.Checked = true;
                        break;

                    // EditButtonToolBar has no radio button and lands here, so reading Option back
                    // after setting it gives HideMouseCursor.
                    default:
                        _hideMouseCursorRadioButton.Checked = true;
                        break;
                }
            }
        }
    }
}
