/*
 * Maps three radio buttons to and from an InputType value for a command dialog.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.ImePlugin.Dialogs
{
	public partial class SetInputModeActionDialog : CommandDialog
	{
		public InputType Type
		{
			get
			{
				if (radioButtonHiragana.Checked) return InputType.Hiragana;
				if (radioButtonFullWidthKatakana.Checked) return InputType.FullWidthKatakana;
				if (radioButtonFullWidthAlphanumeric.Checked) return InputType.FullWidthAlphanumeric;
				// With no radio checked the getter falls back to Hiragana.
				return InputType.Hiragana;
			}
			set
			{
				switch (value)
				{
					#region
						case InputType.Hiragana:
							radioButtonHiragana.Checked = true;
							break;
						case InputType.FullWidthKatakana:
							radioButtonFullWidthKatakana.Checked = true;
							break;
						case InputType.FullWidthAlphanumeric:
							radioButtonFullWidthAlphanumeric.Checked = true;
							break;
						// An unlisted value changes nothing, so the previous selection stays and
						// the getter keeps returning it, or Hiragana if none was checked.
						default:
							break;
					#endregion
				}
			}
		}

		public SetInputModeActionDialog()
		{
			InitializeComponent();
		}
	}
}
