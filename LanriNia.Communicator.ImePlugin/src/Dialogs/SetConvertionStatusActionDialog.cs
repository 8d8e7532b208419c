/*
 * Maps three radio buttons to and from a ConvertionMode value for a command dialog.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.ImePlugin.Dialogs
{
	public partial class SetConvertionStatusActionDialog : CommandDialog
	{
		public ConvertionMode Mode
		{
			get
			{
				if( radioButtonAuto.Checked )
					return ConvertionMode.Auto;
				if( radioButtonNone.Checked )
					return ConvertionMode.None;
				// Reached when Toggle is checked or when no radio is checked at all.
				return ConvertionMode.Toggle;
			}

			set
			{
				switch (value)
				{
					case ConvertionMode.Auto:
						radioButtonAuto.Checked = true;
						break;
					case ConvertionMode.None:
						radioButtonNone.Checked = true;
						break;
					// Any value other than Auto or None selects Toggle.
					default:
						radioButtonToggle.Checked = true;
						break;
				}
			}
		}

		public SetConvertionStatusActionDialog()
		{
			InitializeComponent();
		}
	}
}
