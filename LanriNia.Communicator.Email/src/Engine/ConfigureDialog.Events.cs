/*
 * Edits the e-mail settings for Settings.Default. Most controls are bound to the settings in the
 * designer and update them as they change. This code handles the rest: the download-interval
 * combo, which shows labels kept in a list parallel to their minute values, the two port boxes and
 * the SMTP login radio choice. Load fills the combo, copies stored values into these unbound
 * controls and computes which controls are enabled. OK writes the unbound values back. Every
 * check-box handler recomputes enablement through one method. The code also picks and plays the
 * new-mail sound, warns before allowing attachment opening and purges a folder.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Email.Properties;

namespace LanriNia.Communicator.Email.Engine
{
	internal partial class ConfigureDialog
	{
		/// <summary>
		/// Display labels for the interval combo. Position i here matches combo item i and
		/// _timeValues[i].
		/// </summary>
		List<string> _timeStrings = null;
		/// <summary>
		/// Minutes for each combo item, parallel to _timeStrings. It stays null until Load runs, so
		/// SetDownloadIntervalComboIndex and StoreUnboundPropertyValues rely on Load having filled
		/// it.
		/// </summary>
		List<int> _timeValues = null;

		private void ConfigureDialog_Load(System.Object eventSender, System.EventArgs eventArgs)
		{
			// The combo must be filled before SetUnboundPropertyValues, which searches _timeValues
			// to choose the selected item.
			FillDownloadIntervalCombo();
			// Only the given-information radio is set. Checking it makes the radio group clear the
			// POP3 option. When it is left unchecked, the designer default keeps the POP3 option
			// checked.
			optSMTPLogInUsingGivenInformation.Checked = !Settings.Default.SMTPLoginUsingPOP3Information;

			SetUnboundPropertyValues();
			// Enabled states are computed after the values, because they read the radios and check
			// boxes that were just loaded.
			SetUnboundEnabledProperties();
			SSTab1.SelectedIndex = 0;
		}

		private void AllowAttachmentOpening_CheckStateChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			if (chkAllowAttachmentOpening.CheckState == System.Windows.Forms.CheckState.Checked)
			{
				// Answering No reverts the box. That fires this handler again with Unchecked,
				// which skips the prompt. The box is bound to OpenAttachmentsAllowed, so the
				// setting follows either outcome.
				if (MessageBox.Show(Resources.ENABLE_ATTACHMENT_OPENING_WARNING, Resources.DefaultMessageBoxTitle, MessageBoxButtons.YesNo) == DialogResult.No)
				{
					chkAllowAttachmentOpening.CheckState = System.Windows.Forms.CheckState.Unchecked;
				}
			}
		}

		private void DeleteAtLast_CheckStateChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			// Both CheckedChanged and CheckStateChanged call this recompute. It only assigns
			// Enabled values, so running it twice per click gives the same result.
			SetUnboundEnabledProperties();
		}

		private void LeaveCopy_CheckStateChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			SetUnboundEnabledProperties();
		}

		private void ChangeNewMessagesSound_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Filter = Resources.FILE_FILTER_WAV;
				// Starts the dialog on the current sound path.
				openFileDialog.FileName = Settings.Default.SoundFileOnNewMessages;
				openFileDialog.ShowDialog();
				// An empty name leaves the stored path untouched. Any exception from the dialog is
				// caught below, which also leaves the setting as it was.
				if (!(openFileDialog.FileName == string.Empty))
				{
					Settings.Default.SoundFileOnNewMessages = openFileDialog.FileName;
				}
			}
			catch (Exception)
			{
			}
		}

		private void PlayNewMessagesSound_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			Audio.AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(Settings.Default.SoundFileOnNewMessages, false, false);
		}

		private void Ok_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			// Bound controls have already written their values into Settings.Default. Only the
			// combo, the port boxes and the radio choice are copied here. Setting DialogResult
			// closes the modal dialog.
			StoreUnboundPropertyValues();
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void SMTPLogInUsingGivenInformation_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			SetUnboundEnabledProperties();
		}

		private void SMTPLogInUsingPOP3Information_CheckedChanged(System.Object eventSender, System.EventArgs eventArgs)
		{
			SetUnboundEnabledProperties();
		}

		private void SetUnboundPropertyValues()
		{
			SetDownloadIntervalComboIndex(Settings.Default.PerformAutomaticDownloadCheckEveryMinutes);
			txtPOP3Port.Text = Convert.ToString(Settings.Default.POP3Port);
			txtSMTPPort.Text = Convert.ToString(Settings.Default.SMTPPort);
		}

		private void SetUnboundEnabledProperties()
		{
			// The day counter is usable only when both boxes are checked. For example, leave-copy
			// on with delete-later off disables it.
			udDays.Enabled = chkLeaveCopy.Checked && chkDeleteAtLast.Checked;
			optSMTPLogInUsingPOP3Information.Enabled = chkSMTPDemandsLogin.Checked;
			optSMTPLogInUsingGivenInformation.Enabled = chkSMTPDemandsLogin.Checked;
			// The credential fields need both login required and the given-information radio. If
			// login is required but the POP3 option is chosen, they stay disabled.
			txtSMTPUserName.Enabled = chkSMTPDemandsLogin.Checked && optSMTPLogInUsingGivenInformation.Checked;
			txtSMTPPassword.Enabled = chkSMTPDemandsLogin.Checked && optSMTPLogInUsingGivenInformation.Checked;
			lblSMTPUserName.Enabled = chkSMTPDemandsLogin.Checked && optSMTPLogInUsingGivenInformation.Checked;
			lblSMTPPassword.Enabled = chkSMTPDemandsLogin.Checked && optSMTPLogInUsingGivenInformation.Checked;
		}

		private void StoreUnboundPropertyValues()
		{
			// SelectedIndex is not -1 here, because SetDownloadIntervalComboIndex always selects
			// an item. For example, index 4 stores 60.
			Settings.Default.PerformAutomaticDownloadCheckEveryMinutes = _timeValues[downloadIntervalCombo.SelectedIndex];
			Settings.Default.SMTPLoginUsingPOP3Information = optSMTPLogInUsingPOP3Information.Checked;
			try
			{
				// Text such as "abc" or "" throws. The error is shown and POP3Port keeps its old
				// value, while Ok_Click still closes the dialog with OK.
				Settings.Default.POP3Port = Convert.ToInt32(txtPOP3Port.Text);
			}
			catch (Exception exc)
			{
                LanriNia.Communicator.Utilities.ExceptionHandler.ShowException(exc);
			}
			try
			{
				Settings.Default.SMTPPort = Convert.ToInt32(txtSMTPPort.Text);
			}
			catch (Exception exc)
			{
                LanriNia.Communicator.Utilities.ExceptionHandler.ShowException(exc);
			}
		}

		private void FillDownloadIntervalCombo()
		{
			_timeStrings = new List<string>();
			_timeValues = new List<int>();

			_timeStrings.Add(string.Format(Resources.NMINUTES, 5));
			_timeValues.Add(5);

			_timeStrings.Add(string.Format(Resources.NMINUTES, 10));
			_timeValues.Add(10);

			_timeStrings.Add(string.Format(Resources.NMINUTES, 15));
			_timeValues.Add(15);

			_timeStrings.Add(string.Format(Resources.NMINUTES, 30));
			_timeValues.Add(30);

			_timeStrings.Add(string.Format(Resources.NHOUR, 1));
			_timeValues.Add(60);

			_timeStrings.Add(string.Format(Resources.NHOURS, 2));
			_timeValues.Add(120);

			_timeStrings.Add(string.Format(Resources.NHOURS, 3));
			_timeValues.Add(180);

			_timeStrings.Add(string.Format(Resources.NHOURS, 4));
			_timeValues.Add(240);

			_timeStrings.Add(string.Format(Resources.NHOURS, 5));
			_timeValues.Add(300);

			_timeStrings.Add(string.Format(Resources.NHOURS, 6));
			_timeValues.Add(360);

			_timeStrings.Add(string.Format(Resources.NHOURS, 7));
			_timeValues.Add(420);

			_timeStrings.Add(string.Format(Resources.NHOURS, 8));
			_timeValues.Add(480);

			_timeStrings.Add(string.Format(Resources.NHOURS, 9));
			_timeValues.Add(540);

			_timeStrings.Add(string.Format(Resources.NHOURS, 10));
			_timeValues.Add(600);

			_timeStrings.Add(string.Format(Resources.NHOURS, 11));
			_timeValues.Add(660);

			_timeStrings.Add(string.Format(Resources.NHOURS, 12));
			_timeValues.Add(720);

			// Clearing first keeps the combo items aligned with the newly built lists if this runs
			// again.
			downloadIntervalCombo.Items.Clear();

			foreach (string item in _timeStrings)
			{
				downloadIntervalCombo.Items.Add(item);
			}
		}

		private void SetDownloadIntervalComboIndex(int nMinutes)
		{
			// Linear search for an exact minute match. A stored value with no entry, such as 45,
			// falls through to index 0, the 5-minute item.
			for (int i = 0; i < downloadIntervalCombo.Items.Count; i++)
			{
				if (_timeValues[i] == nMinutes)
				{
					downloadIntervalCombo.SelectedIndex = i;
					return;
				}
			}
			downloadIntervalCombo.SelectedIndex = 0;
		}

		private void comUseStandardPorts_Click(object sender, EventArgs e)
		{
			// The port boxes are unbound, so these defaults reach the settings only when OK is
			// pressed. The SSL boxes are bound and clear their settings at once. This button has
			// CausesValidation off, so clicking it does not run the text boxes' Validating
			// handlers.
			txtPOP3Port.Text = Settings.Default.DefaultPOP3Port.ToString();
			txtSMTPPort.Text = Settings.Default.DefaultSMTPPort.ToString();
			Pop3SSL.Checked = false;
			SmtpSSL.Checked = false;
		}

		private void SMTPDemandsLogin_CheckedChanged(object sender, EventArgs e)
		{
			SetUnboundEnabledProperties();
		}

		private void txtSMTP_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The trimmed text flows through the Text binding into SMTPServer.
			txtSMTP.Text = txtSMTP.Text.Trim();
		}

		private void txtPOP3_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			txtPOP3.Text = txtPOP3.Text.Trim();
		}

		private void txtEmailAddress_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			txtEmailAddress.Text = txtEmailAddress.Text.Trim();
		}

		private void DeleteAtLast_CheckedChanged(object sender, System.EventArgs e)
		{
			SetUnboundEnabledProperties();
		}

		private void LeaveCopy_CheckedChanged(object sender, System.EventArgs e)
		{
			SetUnboundEnabledProperties();
		}

		private void PurgeButtonClicked(object sender, EventArgs e)
		{
			FolderSelectionDialog dialog = new FolderSelectionDialog();
			// The purge needs two confirmations: a folder chosen with OK, then Yes on the warning.
			// It uses Folders and EmailDocument, which must be assigned on the dialog before this
			// button is clicked.
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				EmailEngine.FOLDER_TYPES folderType = dialog.SelectedFolder;
				if (MessageBox.Show(Resources.FOLDERSTATUS_EMPTY_QUESTION, Resources.PurgeFolder, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					Folders.PurgeFolder(folderType);
					// Reloads the e-mail view so the emptied folder is shown.
					EmailDocument.RefrehEmails();
				}
			}
		}

	}
}
