/*
 * Dialog for choosing which sound settings page opens by default; it preselects the given PageEnum
 * value and returns the choice through GetSelectedDefaultPage.
 */
using LanriNia.Communicator.PluginUtilities;
using static LanriNia.Communicator.CoreSettings.OpenSoundSettingsDialogCommand;

namespace LanriNia.Communicator.CoreSettings
{
    public partial class SoundSettingsCommandDialog : CommandDialog
    {
        public SoundSettingsCommandDialog(PageEnum previous)
        {
            InitializeComponent();
            SetSelectedDefaultPage(previous);
        }

        public PageEnum GetSelectedDefaultPage ()
        {
            // Default_Page is returned whenever none of the three other buttons is checked.
            if (_audibleCueRadioButton.Checked)
            {
                return PageEnum.Audible_Cue_Page;
            }
            else if (_readAsYouTypeRadioButton.Checked)
            {
                return PageEnum.Read_As_You_Type_Page;
            }
            else if (_playbackDevicesRadioButton.Checked)
            {
                return PageEnum.Playback_Devices_Page;
            }
            else
            {
                return PageEnum.Default_Page;
            }

        }

        private void SetSelectedDefaultPage (PageEnum previous)
        {
            // Any value without its own case, including Default_Page, checks the default button,
            // so a round trip through GetSelectedDefaultPage yields Default_Page for it.
            switch (previous){
                case PageEnum.Audible_Cue_Page :
                    _audibleCueRadioButton.Checked = true;
                    break;
                case PageEnum.Read_As_You_Type_Page:
                    _readAsYouTypeRadioButton.Checked = true;
                    break;
                case PageEnum.Playback_Devices_Page:
                    _playbackDevicesRadioButton.Checked = true;
                    break;
                default :
                    _defaultPageRadioButton.Checked = true;
                    break;
            }
        }
      
    }
}
