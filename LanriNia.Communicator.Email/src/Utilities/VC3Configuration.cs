/*
 * Persists the e-mail account and behaviour settings held in the class's public fields to an INI
 * file named Email.ini in the settings directory given to the constructor, all under one section
 * called Email. load reads each key through LoadSetting, which wraps GetPrivateProfileString and
 * falls back to the matching default constant. It then converts the text to bool, 16-bit number or
 * date and decrypts the two passwords. Save does the reverse through StoreSetting and
 * WritePrivateProfileString, encrypting the passwords with the same key. Callers change fields
 * between the two calls; until load runs, the fields hold only their defaults.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;

using LanriNia.Communicator.Utilities;
using Win32 = LanriNia.Communicator.Utilities.Win32;

using LanriNia.Communicator.Email.Properties;

namespace LanriNia.Communicator.Email.Utilities
{
	internal class VC3Configuration
	{
		/// <summary>
		/// Key passed to both Utils.EncryptString in Save and Utils.DeCryptString in load; changing
		/// it means passwords already in the file are decrypted with a different key than the one
		/// they were encrypted with.
		/// </summary>
		private const string m_strCryptKey = "CRYPT_KEY_PLACEHOLDER";

		/// <summary>
		/// Key names as written in the INI file; renaming one leaves any value stored under the old
		/// name unread, so that setting loads its default.
		/// </summary>
		private const string KEY_SMTP_SERVER = "SMTPServer";

		private const string KEY_POP3_SERVER = "POP3Server";
		private const string KEY_POP3_ACCOUNT = "POP3Account";
		private const string KEY_POP3_PASSWORD = "POP3Password";
		private const string KEY_POP3_EMAILADDRESS = "EmailAddress";

		private const string KEY_USER_NAME = "UserName";
		private const string KEY_LEAVE_COPY_ON_SERVER = "LeaveCopyOnServer";

		private const string KEY_REMOVE_FROM_SERVER = "RemoveFromServer";
		private const string KEY_REMOVE_FROM_SERVER_AFTER_DAYS = "RemoveFromServerAfterDays";

		private const string KEY_LAST_POP3_MESSAGE_ID = "LastPOP3MessageID";

		private const string KEY_AUTOMATIC_DOWNLOAD = "PerformAutomaticDownloadCheck";
		private const string KEY_AUTOMATIC_DOWNLOAD_EVERY_MINUTES = "PerformAutomaticDownloadCheckEveryMinutes";

		private const string KEY_START_DOWNLOAD_AUTOMATICALLY_AFTER_CHECK = "StartDownLoadAutomaticallyAfterCheck";
		private const string KEY_PLAY_SOUND_ON_NEW_MESSAGES = "PlaySoundOnNewMessages";
		private const string KEY_SOUND_FILE_ON_NEW_MESSAGES = "SoundFileOnNewMessages";

		private const string KEY_ADD_RECIPIENT_ON_REPLY = "AddRecipientToAddressBookOnReply";

		private const string KEY_LAST_TIME_CHECKED = "LastTimeChecked";

		private const string KEY_SMTP_DEMANDS_LOGIN = "SMTPServerDemandsLogin";
		private const string KEY_SMTP_LOGIN_USING_POP3_INFORMATION = "SMTPLoginUsingPOP3Information";
			private const string KEY_SMTP_ACCOUNT = "SMTPAccount";
			private const string KEY_SMTP_PASSWORD = "SMTPPassword";

		private const string KEY_LOGCOMUNICATIONS = "Log Communications";

		private const string KEY_SHOWPOSITIVESENDRESULTDIALOG = "ShowPositiveSendResult";
		private const string KEY_SHOWNEGATIVESENDRESULTDIALOG = "ShowNegativeSendResult";

		private const string KEY_SMTP_PORT = "SMTPPort";
		private const string KEY_POP3_PORT = "POP3Port";

		private const string KEY_OPEN_ATTACHMENTS_ALLOWED = "OpenAttachmentsAllowed";
		private const string KEY_ASK_TO_OPEN_ATTACHMENTS_EACH_TIME = "AskToOpenAttachmentsEachTime";


		/// <summary>
		/// Defaults serve twice: as initial field values and as the fallback load hands LoadSetting
		/// when a key is absent or empty. Non-string defaults go through Convert.ToString first,
		/// e.g. false becomes "False" and 10 becomes "10".
		/// </summary>
		private const string strDefaultSMTPServer = "";
		private const string strDefaultPOP3Server = "";
		private const string strDefaultPOP3Account = "";
		private const string strDefaultPOP3Password = "";
		private const string strDefaultLastPOP3MessageID = "";

		private const string strDefaultEmailAddress = "";

		private const string strDefaultUserName = "";
		private const bool bDefaultLeaveCopyOnServer = false;

		private const bool bDefaultRemoveFromServerAfterDays = true;
		private const int nDefaultRemoveFromServerAfterDays = 10;

		private const bool bDefaultSMTPDemansLogin = false;
		private const bool bDefaultSMTPLoginUsingPOP3Information = true;
		private const string strDefaultSMTPAccount = "";
		private const string strDefaultSMTPPassword = "";

		private const bool bDefaultLogCommunications = false;

		private const bool bDefaultShowPositiveSendResult = false;
		private const bool bDefaultShowNegativeSendResult = true;

		/// <summary>
		/// Public, unlike the other defaults, so these two are readable from outside the class.
		/// </summary>
		public const int nDefaultSMTPPort = 25;
		public const int nDefaultPOP3Port = 110;

		private const bool bDefaultOpenAttachmentsAllowed = false;
		private const bool bDefaultAskToOpenAttachmentsEachTime = true;

		private const bool bDefaultPerformAutomaticDownloadCheck = false;
		private const int nDefaultPerformAutomaticDownloadCheckEveryMinutes = 30;
		private const bool bDefaultStartDownLoadAutomaticallyAfterCheck = false;
		private const bool bDefaultPlaySoundOnNewMessages = false;

		private const bool bDefaultAddRecipientToAddressBookOnReply = false;


		/// <summary>
		/// Public fields hold the live settings; load overwrites them from the file and Save writes
		/// them back, with no checks on their values in between.
		/// </summary>
		public string strSMTPServer = strDefaultSMTPServer;

		public string strPOP3Server = strDefaultPOP3Server;
		public string strPOP3Account = strDefaultPOP3Account;
		/// <summary>
		/// Held as plain text in memory; only the copy written to the file goes through
		/// EncryptString.
		/// </summary>
		public string strPOP3Password = strDefaultPOP3Password;

		public string strEmailAddress = strDefaultEmailAddress;

		public string strUserName = strDefaultUserName;
		public bool bLeaveCopyOnServer = bDefaultLeaveCopyOnServer;

		public bool bRemoveFromServerAfterDays = bDefaultRemoveFromServerAfterDays;
		public int nRemoveFromServerAfterDays = nDefaultRemoveFromServerAfterDays;

		public bool bPerformAutomaticDownloadCheck = bDefaultPerformAutomaticDownloadCheck;
		public int nPerformAutomaticDownloadCheckEveryMinutes = nDefaultPerformAutomaticDownloadCheckEveryMinutes;
		public bool bStartDownLoadAutomaticallyAfterCheck = bDefaultStartDownLoadAutomaticallyAfterCheck;
		public bool bPlaySoundOnNewMessages = bDefaultPlaySoundOnNewMessages;
		public string strSoundFileOnNewMessages = "";

		public bool bAddRecipientToAddressBookOnReply = bDefaultAddRecipientToAddressBookOnReply;

		public bool bSMTPDemandsLogin = bDefaultSMTPDemansLogin;
		public bool bSMTPLoginUsingPOP3Information = bDefaultSMTPLoginUsingPOP3Information;
		public string strSMTPAccount = strDefaultSMTPAccount;
		public string strSMTPPassword = strDefaultSMTPPassword;

		public string strLastPOP3MessageID = strDefaultLastPOP3MessageID;

		public bool bLogCommunications = bDefaultLogCommunications;

		public bool bShowPositiveSendResultDialog = bDefaultShowPositiveSendResult;
		public bool bShowNegativeSendResultDialog = bDefaultShowNegativeSendResult;

		public int nSMTPPort = nDefaultSMTPPort;
		public int nPOP3Port = nDefaultPOP3Port;

		public bool bOpenAttachmentsAllowed = bDefaultOpenAttachmentsAllowed;
		public bool bAskToOpenAttachemtEachTime = bDefaultAskToOpenAttachmentsEachTime;

		/// <summary>
		/// DateTime.MinValue until load replaces it; Save writes whatever it holds, so MinValue is
		/// stored if load never ran.
		/// </summary>
		public DateTime dteLastTimeChecked = DateTime.MinValue;

		private const string CONFIGFILENAME = @"Email.ini";

		/// <summary>
		/// Directory prefix for Email.ini. The file name is appended by plain concatenation, so the
		/// path needs its trailing separator: "C:\Settings\" gives "C:\Settings\Email.ini", while
		/// "C:\Settings" gives "C:\SettingsEmail.ini".
		/// </summary>
		private string _settingsDir = null;

		private string strDefaultCharSet;
		/// <summary>
		/// Filled by load and used only as the fallback for the sound file key; null before load.
		/// </summary>
		private string strDefaultSoundFileOnNewMessages = null;

		/// <summary>
		/// An empty directory string makes both load and Save return at once, leaving the fields
		/// untouched and the file unwritten.
		/// </summary>
		internal VC3Configuration( string settingsDir ) { _settingsDir = settingsDir; }

		/// <summary>
		/// Writes one key through the Win32 API, which creates the file and section when they do
		/// not exist yet; a null value deletes the key, so it loads as its default next time.
		/// </summary>
		private void StoreSetting( string strFileName, string strSection, string strKey, string strValue )
		{
			Win32.Kernel.WritePrivateProfileString( strSection, strKey, strValue, strFileName );
		}

		/// <summary>
		/// Returns the stored text for a key, or strDefaultValue. The API copies at most Capacity
		/// minus one characters into the buffer, so a longer value is cut to 9999 characters.
		/// </summary>
		private string LoadSetting( string strFileName, string strSection, string strKey, string strDefaultValue )
		{
			System.Text.StringBuilder strb = new StringBuilder( 10000 );

			int nLength = Win32.Kernel.GetPrivateProfileString( strSection, strKey, strDefaultValue, strb,
				strb.Capacity, strFileName );

			// A zero length covers both a missing key and one stored as empty text, so an empty
			// value cannot be kept: a sound file saved as "" loads as the default notify sound
			// path.
			if ( nLength == 0 ) // use default
			{
				return strDefaultValue;
			}
			else
			{
				return strb.ToString();
			}
		}

		public void load()
		{
			if ( _settingsDir == "" ) { return; }
			if ( Utils.DirectoryExists( _settingsDir ) == false ) { Utils.CreateDirectory( _settingsDir ); }


			strDefaultCharSet = Resources.CHARSET;
			// Computed at each load rather than at construction, so the fallback reflects the
			// system at load time.
			strDefaultSoundFileOnNewMessages = Utils.GetWindowsMediaNotifyFilePath();

			// Keys load in order inside one try. A parse error, such as "yes" for a boolean or
			// 40000 for a port, throws; the empty catch then leaves the fields assigned before
			// that line with file values and all later fields with their previous values.
			try
			{
				strSMTPServer = LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SMTP_SERVER, strDefaultSMTPServer );
				strPOP3Server = LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_POP3_SERVER, strDefaultPOP3Server );
				strPOP3Account = LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_POP3_ACCOUNT, strDefaultPOP3Account );
				// The stored text is what Save produced with EncryptString, so it is decrypted
				// here with the same key before use.
				string strPassword = LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_POP3_PASSWORD, strDefaultPOP3Password );
				strPOP3Password = Utils.DeCryptString( strPassword, m_strCryptKey );
				strLastPOP3MessageID = LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_LAST_POP3_MESSAGE_ID, strDefaultLastPOP3MessageID );


				strEmailAddress = LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_POP3_EMAILADDRESS, strDefaultEmailAddress );

				strUserName = LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_USER_NAME, strDefaultUserName );


				// Convert.ToBoolean accepts "True" or "False" in any letter case, which matches
				// what Convert.ToString writes in Save; other text throws FormatException.
				bLeaveCopyOnServer = Convert.ToBoolean( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_LEAVE_COPY_ON_SERVER, Convert.ToString( bDefaultLeaveCopyOnServer ) ) );

				bRemoveFromServerAfterDays = Convert.ToBoolean( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_REMOVE_FROM_SERVER, Convert.ToString( bDefaultRemoveFromServerAfterDays ) ) );
				// Parsed as a 16-bit value and widened to int; "10" gives 10, and "-5" parses as
				// well, since no range is enforced.
				nRemoveFromServerAfterDays = Convert.ToInt16( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_REMOVE_FROM_SERVER_AFTER_DAYS, Convert.ToString( nDefaultRemoveFromServerAfterDays ) ) );

				// When the key is absent, the fallback is the current time in saved form, which
				// parses back, so the first load on a new file marks the last check as now.
				dteLastTimeChecked = Utils.SavedDateToSystemDate( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_LAST_TIME_CHECKED, Utils.SystemDateToSaveAbleDate( DateTime.Now ) ) );

				strSoundFileOnNewMessages = LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SOUND_FILE_ON_NEW_MESSAGES, strDefaultSoundFileOnNewMessages );

				bPerformAutomaticDownloadCheck = Convert.ToBoolean( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_AUTOMATIC_DOWNLOAD, Convert.ToString( bDefaultPerformAutomaticDownloadCheck ) ) );
				// Same 16-bit parse as the day count; the stored value is in minutes, 30 by
				// default.
				nPerformAutomaticDownloadCheckEveryMinutes = Convert.ToInt16( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_AUTOMATIC_DOWNLOAD_EVERY_MINUTES, Convert.ToString( nDefaultPerformAutomaticDownloadCheckEveryMinutes ) ) );
				bStartDownLoadAutomaticallyAfterCheck = Convert.ToBoolean( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_START_DOWNLOAD_AUTOMATICALLY_AFTER_CHECK, Convert.ToString( bDefaultStartDownLoadAutomaticallyAfterCheck ) ) );
				bPlaySoundOnNewMessages = Convert.ToBoolean( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_PLAY_SOUND_ON_NEW_MESSAGES, Convert.ToString( bDefaultPlaySoundOnNewMessages ) ) );

				bAddRecipientToAddressBookOnReply = Convert.ToBoolean( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_ADD_RECIPIENT_ON_REPLY, Convert.ToString( bDefaultAddRecipientToAddressBookOnReply ) ) );

				bSMTPDemandsLogin = Convert.ToBoolean( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SMTP_DEMANDS_LOGIN, Convert.ToString( bDefaultSMTPDemansLogin ) ) );

				// Defaults to true, so SMTP login reuses the POP3 account unless the file says
				// otherwise.
				bSMTPLoginUsingPOP3Information = Convert.ToBoolean( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SMTP_LOGIN_USING_POP3_INFORMATION, Convert.ToString( bDefaultSMTPLoginUsingPOP3Information ) ) );
				strSMTPAccount = LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SMTP_ACCOUNT, strDefaultSMTPAccount );
				// Same encrypted round trip as the POP3 password, with the same key.
				string strSMTPPassord = LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SMTP_PASSWORD, strDefaultSMTPPassword );
				strSMTPPassword = Utils.DeCryptString( strSMTPPassord, m_strCryptKey );



				bLogCommunications = Convert.ToBoolean( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_LOGCOMUNICATIONS, Convert.ToString( bDefaultLogCommunications ) ) );

				bShowPositiveSendResultDialog = Convert.ToBoolean( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SHOWPOSITIVESENDRESULTDIALOG, Convert.ToString( bDefaultShowPositiveSendResult ) ) );
				bShowNegativeSendResultDialog = Convert.ToBoolean( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SHOWNEGATIVESENDRESULTDIALOG, Convert.ToString( bDefaultShowNegativeSendResult ) ) );

				// Ports above 32767 overflow Int16 and end the rest of load; the defaults 25 and
				// 110 fit.
				nSMTPPort = Convert.ToInt16( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SMTP_PORT, Convert.ToString( nDefaultSMTPPort ) ) );
				nPOP3Port = Convert.ToInt16( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_POP3_PORT, Convert.ToString( nDefaultPOP3Port ) ) );

				bOpenAttachmentsAllowed = Convert.ToBoolean( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_OPEN_ATTACHMENTS_ALLOWED, Convert.ToString( bDefaultOpenAttachmentsAllowed ) ) );
				bAskToOpenAttachemtEachTime = Convert.ToBoolean( LoadSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_ASK_TO_OPEN_ATTACHMENTS_EACH_TIME, Convert.ToString( bDefaultAskToOpenAttachmentsEachTime ) ) );
			}
			catch ( Exception ) { }
		}

		/// <summary>
		/// Writes every field back in one pass, with the same empty-directory guard and directory
		/// creation as load.
		/// </summary>
		public void Save()
		{
			if ( _settingsDir == "" ) { return; }
			if ( Utils.DirectoryExists( _settingsDir ) == false ) { Utils.CreateDirectory( _settingsDir ); }


			// As in load, an exception ends the pass: keys written before it are already in the
			// file, and later keys keep their old file values.
			try
			{
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SMTP_SERVER, strSMTPServer );

				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_POP3_SERVER, strPOP3Server );
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_POP3_ACCOUNT, strPOP3Account );
				// Only the encrypted form reaches the file; load reverses it with DeCryptString.
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_POP3_PASSWORD, Utils.EncryptString( strPOP3Password, m_strCryptKey ) );

				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_POP3_EMAILADDRESS, strEmailAddress );
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_USER_NAME, strUserName );

				// Convert.ToString writes booleans as "True" or "False", the forms
				// Convert.ToBoolean reads back.
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_LEAVE_COPY_ON_SERVER, Convert.ToString( bLeaveCopyOnServer ) );

				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_REMOVE_FROM_SERVER, Convert.ToString( bRemoveFromServerAfterDays ) );
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_REMOVE_FROM_SERVER_AFTER_DAYS, Convert.ToString( nRemoveFromServerAfterDays ) );

				// Convert.ToString on a string returns it unchanged, and null stays null, which
				// deletes the key through StoreSetting.
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_LAST_POP3_MESSAGE_ID, Convert.ToString( strLastPOP3MessageID ) );

				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_AUTOMATIC_DOWNLOAD, Convert.ToString( bPerformAutomaticDownloadCheck ) );
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_AUTOMATIC_DOWNLOAD_EVERY_MINUTES, Convert.ToString( nPerformAutomaticDownloadCheckEveryMinutes ) );
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_START_DOWNLOAD_AUTOMATICALLY_AFTER_CHECK, Convert.ToString( bStartDownLoadAutomaticallyAfterCheck ) );
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_PLAY_SOUND_ON_NEW_MESSAGES, Convert.ToString( bPlaySoundOnNewMessages ) );
				// An empty or null sound file here loads next time as the notify path default, as
				// LoadSetting treats empty text like a missing key.
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SOUND_FILE_ON_NEW_MESSAGES, strSoundFileOnNewMessages );

				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_ADD_RECIPIENT_ON_REPLY, Convert.ToString( bAddRecipientToAddressBookOnReply ) );

				// Stored through SystemDateToSaveAbleDate, the form load parses with
				// SavedDateToSystemDate, so the two conversions must stay paired.
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_LAST_TIME_CHECKED, Utils.SystemDateToSaveAbleDate( dteLastTimeChecked ) );

				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SMTP_DEMANDS_LOGIN, Convert.ToString( bSMTPDemandsLogin ) );
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SMTP_LOGIN_USING_POP3_INFORMATION, Convert.ToString( bSMTPLoginUsingPOP3Information ) );
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SMTP_ACCOUNT, strSMTPAccount );
				// Encrypted with the same key as the POP3 password; load decrypts it the same way.
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SMTP_PASSWORD, Utils.EncryptString( strSMTPPassword, m_strCryptKey ) );

				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_LOGCOMUNICATIONS, Convert.ToString( bLogCommunications ) );

				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SHOWPOSITIVESENDRESULTDIALOG, Convert.ToString( bShowPositiveSendResultDialog ) );
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SHOWNEGATIVESENDRESULTDIALOG, Convert.ToString( bShowNegativeSendResultDialog ) );

				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_SMTP_PORT, Convert.ToString( nSMTPPort ) );
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_POP3_PORT, Convert.ToString( nPOP3Port ) );

				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_OPEN_ATTACHMENTS_ALLOWED, Convert.ToString( bOpenAttachmentsAllowed ) );
				StoreSetting( _settingsDir + CONFIGFILENAME, "Email", KEY_ASK_TO_OPEN_ATTACHMENTS_EACH_TIME, Convert.ToString( bAskToOpenAttachemtEachTime ) );

			}
			catch ( Exception ) { }
		}
	}
}
