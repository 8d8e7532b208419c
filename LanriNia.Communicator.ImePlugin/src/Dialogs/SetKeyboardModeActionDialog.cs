/*
 * Maps nine radio buttons, one per KanaKeyBoardMode value, to and from that value for a command
 * dialog; because the buttons share the form as their parent, checking one in the setter clears
 * the others, so the getter sees a single checked button.
 */
using System.Windows.Forms;
using LanriNia.Communicator.ImePlugin.Actions;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.ImePlugin.Dialogs
{
	public partial class SetKeyboardModeActionDialog : CommandDialog
	{
		public KanaKeyBoardMode SmallKeyBoardMode
		{
			get
			{
				// Buttons are tested in a fixed order and the first checked one wins; the order
				// differs from the setter's but each button maps to exactly one value.
				if( radioKana.Checked )
					return KanaKeyBoardMode.Kana;
				if( radioNumbers.Checked )
					return KanaKeyBoardMode.Number;
				if( radioQwertyCapital.Checked )
					return KanaKeyBoardMode.QwertyCapital;
				if( radioQwertySmall.Checked )
					return KanaKeyBoardMode.QwertySmall;
				if( radioSpecial.Checked )
					return KanaKeyBoardMode.SpecialChar;
				if (radioButtonAcorrdingToButton.Checked)
					return KanaKeyBoardMode.Button;
				if (radioButtonToggleSmallLarge.Checked)
					return KanaKeyBoardMode.TogglCapitalSmall;
				if (radioButtonLastSelected.Checked)
					return KanaKeyBoardMode.ToPreviousValue;
				if (radioButtonToggleRomanjiKana.Checked)
					return KanaKeyBoardMode.ToggleRomajiKana;
				// With no button checked the mode defaults to Kana, the same fallback the setter
				// uses.
				return KanaKeyBoardMode.Kana;
			}
			set
			{
				switch (value)
				{
					#region
						case KanaKeyBoardMode.Kana:
							radioKana.Checked = true;
							break;
						case KanaKeyBoardMode.Number:
							radioNumbers.Checked = true;
							break;
						case KanaKeyBoardMode.QwertyCapital:
							radioQwertyCapital.Checked = true;
							break;
						case KanaKeyBoardMode.QwertySmall:
							radioQwertySmall.Checked = true;
							break;
						case KanaKeyBoardMode.SpecialChar:
							radioSpecial.Checked = true;
							break;
						case KanaKeyBoardMode.Button:
							radioButtonAcorrdingToButton.Checked = true;
							break;
						case KanaKeyBoardMode.TogglCapitalSmall:
							radioButtonToggleSmallLarge.Checked = true;
							break;
						case KanaKeyBoardMode.ToPreviousValue:
							radioButtonLastSelected.Checked = true;
							break;
						case KanaKeyBoardMode.ToggleRomajiKana:
							radioButtonToggleRomanjiKana.Checked = true;
							break;
						// Unlisted values select the Kana button, so a round trip turns them into
						// Kana.
						default:
							radioKana.Checked = true;
							break;
					#endregion
				}
			}
		}

		public SetKeyboardModeActionDialog()
		{
			InitializeComponent();
		}
	}
}
