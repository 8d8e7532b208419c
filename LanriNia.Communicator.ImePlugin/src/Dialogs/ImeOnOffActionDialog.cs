/*
 * Dialog for choosing how an IME on/off action behaves, exposing its three radio buttons as a
 * single ImeOnOff value.
 */
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.ImePlugin.Dialogs
{
	public partial class ImeOnOffActionDialog : CommandDialog
	{
		public ImeOnOff ImeOnOffType
		{
			get
			{
				if (radioButtonImeOn.Checked)
				{
					return ImeOnOff.On;
				}
				if (radioButtonImeOff.Checked)
				{
					return ImeOnOff.Off;
				}
				// Toggle is also returned when neither On nor Off is checked, and the setter
				// treats every value other than On or Off as Toggle.
				return ImeOnOff.Toggle;
			}
			set
			{
				if (value == ImeOnOff.On)
				{
					radioButtonImeOn.Checked = true;
				}
				else if (value == ImeOnOff.Off)
				{
					radioButtonImeOff.Checked = true;
				}
				else
				{
					radioButtonToggleIme.Checked = true;
				}
			}
		}

		public ImeOnOffActionDialog()
		{
			InitializeComponent();
		}
	}
}
