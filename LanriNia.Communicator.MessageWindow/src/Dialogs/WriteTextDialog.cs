/*
 * Backs the write command's settings dialog by translating between the command's enums and two
 * panels of radio buttons, and between plain values and a text box and two check boxes.
 * WriteCommand.ShowDialog sets the properties before showing the dialog and reads them back after
 * OK. Each write-choice CheckedChanged handler and the form's Load call EnableAndDisable, so the
 * enabled options follow the chosen content.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.MessageWindow.Dialogs
{
	public partial class WriteTextDialog : CommandDialog
	{

		public WriteTextDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The write choices share one panel, so WinForms keeps at most one checked. When none of
		/// the first three is checked, the getter falls back to WriteSpace, and the setter checks
		/// the space button for any value it does not match.
		/// </summary>
		public WriteCommand.WriteTextContent WriteTextContent
		{
			get
			{
				if (radioButtonWriteButtonText.Checked)
				{
					return WriteCommand.WriteTextContent.ButtonText;
				}
				else if (radioButtonWriteCustomText.Checked)
				{
					return WriteCommand.WriteTextContent.CustomText;
				}
				else if (_writeNewLineRadioButton.Checked)
				{
					return WriteCommand.WriteTextContent.WriteNewLine;
				}
				else
				{
					return WriteCommand.WriteTextContent.WriteSpace;
				}
			}

			set
			{
				if (value == WriteCommand.WriteTextContent.ButtonText)
				{
					radioButtonWriteButtonText.Checked = true;
				}
				else if (value == WriteCommand.WriteTextContent.CustomText)
				{
					radioButtonWriteCustomText.Checked = true;
				}
				else if (value == WriteCommand.WriteTextContent.WriteNewLine)
				{
					_writeNewLineRadioButton.Checked = true;
				}
				else
				{
					_writeSpaceRadioButton.Checked = true;
				}
			}
		}

		/// <summary>
		/// Follows the same pattern for the read choices in the second panel, where ReadButtonSound
		/// is both the getter's fallback and the setter's catch-all.
		/// </summary>
		public WriteCommand.SoundSetting SoundContent
		{
			get
			{
				if (_readButtonTextRB.Checked)
				{
					return WriteCommand.SoundSetting.ReadButtonText;
				}
				else if (_readWritenTextRB.Checked)
				{
					return WriteCommand.SoundSetting.ReadWritenText;
				}
				else
				{
					return WriteCommand.SoundSetting.ReadButtonSound;
				}
			}

			set
			{
				if (value == WriteCommand.SoundSetting.ReadButtonText)
				{
					_readButtonTextRB.Checked = true;
				}
				else if (value == WriteCommand.SoundSetting.ReadWritenText)
				{
					_readWritenTextRB.Checked = true;
				}
				else
				{
					_readButtonSoundRB.Checked = true;
				}

			}
		}

		public string CustomText
		{
			get
			{
				return textBoxCustomText.Text;
			}

			set
			{
				textBoxCustomText.Text = value;
			}
		}

		public bool AddSpace
		{
			get
			{
				return checkBoxAddSpace.Checked;
			}

			set
			{
				checkBoxAddSpace.Checked = value;
			}
		}

		public bool WriteTextOnly
		{
			get
			{
				return _textOnlyChexkBox.Checked;
			}

			set
			{
				_textOnlyChexkBox.Checked = value;
			}
		}

		private void radioButtonWriteCustomText_CheckedChanged(object sender, EventArgs e)
		{
			EnableAndDisable();
		}

		/// <summary>
		/// Setting the properties already fires CheckedChanged, but Load runs the update once more
		/// so the controls match the starting state even when no button changed.
		/// </summary>
		private void WriteTextDialog_Load(object sender, EventArgs e)
		{
			EnableAndDisable();
		}


		private void EnableAndDisable()
		{
			textBoxCustomText.Enabled = radioButtonWriteCustomText.Checked;


			_readWritenTextRB.Enabled = textBoxCustomText.Enabled;

			// New line and space write no button text, so the add-space, text-only and all three
			// read options are disabled for them.
			bool isSpaceOrNewLine = _writeNewLineRadioButton.Checked || _writeSpaceRadioButton.Checked;

			checkBoxAddSpace.Enabled = !isSpaceOrNewLine;
			_textOnlyChexkBox.Enabled = !isSpaceOrNewLine;

			_readButtonTextRB.Enabled = !isSpaceOrNewLine;
			_readWritenTextRB.Enabled = !isSpaceOrNewLine;
			_readButtonSoundRB.Enabled = !isSpaceOrNewLine;
		}

		private void radioButtonWriteButtonText_CheckedChanged(object sender, EventArgs e)
		{
			EnableAndDisable();
		}

		private void _writeNewLineRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			EnableAndDisable();
		}

		private void _writeSpaceRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			EnableAndDisable();
		}


	}
}
