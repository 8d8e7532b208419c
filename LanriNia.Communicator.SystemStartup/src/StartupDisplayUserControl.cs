/*
 * Button setup panel with three radio buttons mapped to the StartupDisplay enum;
 * StartupDisplayButtonType fills it in StartEdit and reads it back in StopEdit.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.SystemStartup
{
	public partial class StartupDisplayUserControl : ButtonPropertiesUserControl
	{
		public StartupDisplayUserControl()
		{
			InitializeComponent();
		}

		public SystemStartupDocument.StartupDisplay StartupDisplay
		{
			get
			{
				// Welcome takes precedence over home; with neither checked the result is
				// NoDisplay, and the setter sends any unnamed value to the no-display radio.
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
					default:
						_noDisplayRadio.Checked = true;
						break;
				}
			}
		}
	}
}
