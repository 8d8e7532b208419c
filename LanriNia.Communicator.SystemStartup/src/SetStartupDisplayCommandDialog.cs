/*
 * Dialog that shows the three startup choices as radio buttons and converts between them and the
 * plugin's StartupDisplay enum.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.SystemStartup.Properties;

namespace LanriNia.Communicator.SystemStartup
{
	public partial class SetStartupDisplayCommandDialog : CommandDialog
	{
		public SetStartupDisplayCommandDialog()
		{
			InitializeComponent();
		}

		~SetStartupDisplayCommandDialog()
		{
		}

		public SystemStartupDocument.StartupDisplay StartupDisplay
		{
			get
			{
				// The radios are tested in order, Welcome then home; if neither is checked, the
				// result is NoDisplay.
				if (_welcomeRadio.Checked)
				{
					return SystemStartupDocument.StartupDisplay.Welcome;
				}
				else if (_homeRadio.Checked)
				{
					return SystemStartupDocument.StartupDisplay.UserHome;
				}
				return SystemStartupDocument.StartupDisplay.NoDisplay;
			}
			set
			{
				switch (value)
				{
					case SystemStartupDocument.StartupDisplay.Welcome:
						_welcomeRadio.Checked = true;
						break;
					case SystemStartupDocument.StartupDisplay.UserHome:
						_homeRadio.Checked = true;
						break;
					// NoDisplay and any value outside the enum both select the no-display radio.
					default:
						_noDisplayRadio.Checked = true;
						break;
				}
			}
		}
	}
}
