/*
 * Maps a pair of radio buttons to and from a PressType value for a command dialog.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.ImePlugin.Dialogs
{
	public partial class PressJapaneseKeyBoardKeyActionDialog : CommandDialog
	{
		public PressType Type
		{
			get
			{
				// With neither radio checked, as after construction, the result is
				// ToOtherApplication.
				if( _toMessageRadio.Checked )
					return PressType.ToMessageWindow;
				return PressType.ToOtherApplication;
			}

			set
			{
				if (value == PressType.ToMessageWindow)
					_toMessageRadio.Checked = true;
				else
				{
					_toOtherRadio.Checked = true;
				}
			}
		}

		public PressJapaneseKeyBoardKeyActionDialog()
		{
			InitializeComponent();
		}
	}
}
