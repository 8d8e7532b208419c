/*
 * A dialog that presents the three WLan actions as radio buttons and exposes the selection as a
 * WLanCommand.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.WLan
{
    public partial class OnOffDialog : CommandDialog
    {
        public OnOffDialog()
        {
            InitializeComponent();
        }

        public WLanCommand Command
        {
            get
            {
                // Off is checked first, then Toggle, and if neither is checked the result is On.
                WLanCommand command = WLanCommand.On;
                if (_radioButtonOff.Checked)
                {
                    command = WLanCommand.Off;
                }
                else if (_radioButtonToggle.Checked)
                {
                    command = WLanCommand.Toggle;
                }
                return command;
            }

            set
            {
                // Values outside the enum change no radio, so the previous selection remains and
                // the getter returns it.
                if (value == WLanCommand.On)
                {
                    _radioButtonOn.Checked = true;
                }
                else if (value == WLanCommand.Off)
                {
                    _radioButtonOff.Checked = true;
                }
                else if (value == WLanCommand.Toggle)
                {
                    _radioButtonToggle.Checked = true;
                }
            }
        }
    }
}
