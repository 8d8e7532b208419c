/*
 * Builds a fixed-size settings dialog with four tabs of e-mail options plus OK and Cancel.
 * InitializeComponent creates the controls and binds most of them to Settings.Default with
 * OnPropertyChanged, so edits reach the settings while the dialog is still open. The download
 * interval, the port boxes and the SMTP login radios are left unbound for the event code to fill
 * and store. Dispose releases the component container. The Folders and EmailDocument properties
 * hold the objects that the purge action works on.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace LanriNia.Communicator.Email.Engine
{
	internal partial class ConfigureDialog : System.Windows.Forms.Form
	{

		#region Windows Form Designer generated code

		/// <summary>
		/// InitializeComponent creates every control and wires the bindings and handlers. The
		/// interval combo stays empty until Load fills it.
		/// </summary>
		[DebuggerNonUserCode()]
		public ConfigureDialog()
		{
			InitializeComponent();
		}
		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool Disposing)
		{
			// The components container, which owns the tooltip, is released only on explicit
			// disposal.
			if (Disposing)
			{
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(Disposing);
		}

		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ToolTip ToolTip1;
		public System.Windows.Forms.Button OKButton;
		/// <summary>
		/// Its DialogResult of Cancel and its role as the form's CancelButton close the dialog,
		/// including on Esc, without running StoreUnboundPropertyValues. Bound controls have still
		/// updated their settings by then.
		/// </summary>
		public System.Windows.Forms.Button CancelButton_Renamed;
		public System.Windows.Forms.TabPage _SSTab1_TabPage0;
		public System.Windows.Forms.CheckBox chkDeleteAtLast;
		public System.Windows.Forms.CheckBox chkLeaveCopy;
		public System.Windows.Forms.Button cmdChangeNewMessagesSound;
		public System.Windows.Forms.Button cmdPlayNewMessagesSound;
		public System.Windows.Forms.CheckBox chkPlaySoundOnNewMessages;
		/// <summary>
		/// Its Enabled state follows PerformAutomaticDownloadCheck through a binding. Its items and
		/// selection are supplied at load.
		/// </summary>
		public System.Windows.Forms.ComboBox downloadIntervalCombo;
		public System.Windows.Forms.CheckBox chkAutomaticallyStartDownload;
		public System.Windows.Forms.CheckBox chkPerformDownloadCheck;
		public System.Windows.Forms.TabPage _SSTab1_TabPage1;
		public System.Windows.Forms.CheckBox chkShowNegativeSendResultDialog;
		public System.Windows.Forms.CheckBox chkShowPositiveSendResultDialog;
		public System.Windows.Forms.TextBox txtSMTPPassword;
		public System.Windows.Forms.TextBox txtSMTPUserName;
		/// <summary>
		/// Neither radio is data-bound. The choice is read from and written to
		/// SMTPLoginUsingPOP3Information by the event code.
		/// </summary>
		public System.Windows.Forms.RadioButton optSMTPLogInUsingGivenInformation;
		public System.Windows.Forms.RadioButton optSMTPLogInUsingPOP3Information;
		public System.Windows.Forms.CheckBox chkSMTPDemandsLogin;
		public System.Windows.Forms.Label lblSMTPPassword;
		public System.Windows.Forms.Label lblSMTPUserName;
		public System.Windows.Forms.TabPage _SSTab1_TabPage2;
		public System.Windows.Forms.CheckBox chkAllowAttachmentOpening;
		public System.Windows.Forms.TabPage _SSTab1_TabPage3;
		public System.Windows.Forms.TabControl SSTab1;
		/// <summary>
		/// Bound to nRemoveFromServerAfterDays with a minimum of 1. It is enabled only while
		/// leave-copy and delete-later are both checked.
		/// </summary>
		private System.Windows.Forms.NumericUpDown udDays;
		/// <summary>
		/// Bound to AskToOpenAttachemtEachTime, with Enabled tied to OpenAttachmentsAllowed so it
		/// greys out when attachment opening is off.
		/// </summary>
		public System.Windows.Forms.CheckBox checkBox1;
		public System.Windows.Forms.CheckBox chkAutomaticallyAddContacts;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider _userInformation;
		public System.Windows.Forms.TextBox txtEmailAddress;
		public System.Windows.Forms.TextBox txtUserName;
		public System.Windows.Forms.Label lblEmailAddress;
		public System.Windows.Forms.Label lblName;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider2;
		public System.Windows.Forms.TextBox txtSMTP;
		public System.Windows.Forms.TextBox txtPOP3;
		public System.Windows.Forms.Label lblSMTP;
		public System.Windows.Forms.Label lblPOP3;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider1;
		public System.Windows.Forms.TextBox txtPOP3Account;
		public System.Windows.Forms.TextBox txtPOP3Pwd;
		public System.Windows.Forms.Label lblPOP3Account;
		public System.Windows.Forms.Label lblPOP3Pwd;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider3;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider4;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider5;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider6;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider8;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider7;
		/// <summary>
		/// The two SSL boxes bind to SMTPUseSSL and POP3UseSSL and update them as they toggle.
		/// </summary>
		private System.Windows.Forms.CheckBox SmtpSSL;
		private System.Windows.Forms.CheckBox Pop3SSL;
		public System.Windows.Forms.Button comUseStandardPorts;
		/// <summary>
		/// The port boxes have no binding. They are filled at load and parsed on OK.
		/// </summary>
		public System.Windows.Forms.TextBox txtPOP3Port;
		public System.Windows.Forms.TextBox txtSMTPPort;
		public System.Windows.Forms.Label lblPOP32;
		public System.Windows.Forms.Label lblSMTP2;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider9;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider11;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider13;
		public System.Windows.Forms.CheckBox useShiftJisEncoding;
		public System.Windows.Forms.CheckBox chkNotifyOnNewEmail;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider10;
		private System.Windows.Forms.Button _PurgeButton;
		private System.Windows.Forms.Label label1;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureDialog));
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.OKButton = new System.Windows.Forms.Button();
			this.CancelButton_Renamed = new System.Windows.Forms.Button();
			this.SSTab1 = new System.Windows.Forms.TabControl();
			this._SSTab1_TabPage0 = new System.Windows.Forms.TabPage();
			this.txtPOP3Account = new System.Windows.Forms.TextBox();
			this.txtPOP3Pwd = new System.Windows.Forms.TextBox();
			this.lblPOP3Account = new System.Windows.Forms.Label();
			this.lblPOP3Pwd = new System.Windows.Forms.Label();
			this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this.txtSMTP = new System.Windows.Forms.TextBox();
			this.txtPOP3 = new System.Windows.Forms.TextBox();
			this.lblSMTP = new System.Windows.Forms.Label();
			this.lblPOP3 = new System.Windows.Forms.Label();
			this.labelWithDivider1 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this.txtEmailAddress = new System.Windows.Forms.TextBox();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.lblEmailAddress = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this._userInformation = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this._SSTab1_TabPage1 = new System.Windows.Forms.TabPage();
			this.chkNotifyOnNewEmail = new System.Windows.Forms.CheckBox();
			this.udDays = new System.Windows.Forms.NumericUpDown();
			this.chkDeleteAtLast = new System.Windows.Forms.CheckBox();
			this.chkLeaveCopy = new System.Windows.Forms.CheckBox();
			this.cmdChangeNewMessagesSound = new System.Windows.Forms.Button();
			this.cmdPlayNewMessagesSound = new System.Windows.Forms.Button();
			this.chkPlaySoundOnNewMessages = new System.Windows.Forms.CheckBox();
			this.downloadIntervalCombo = new System.Windows.Forms.ComboBox();
			this.chkAutomaticallyStartDownload = new System.Windows.Forms.CheckBox();
			this.chkPerformDownloadCheck = new System.Windows.Forms.CheckBox();
			this.labelWithDivider5 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this.labelWithDivider4 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this.labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this._SSTab1_TabPage2 = new System.Windows.Forms.TabPage();
			this.labelWithDivider13 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this.useShiftJisEncoding = new System.Windows.Forms.CheckBox();
			this.chkAutomaticallyAddContacts = new System.Windows.Forms.CheckBox();
			this.chkShowNegativeSendResultDialog = new System.Windows.Forms.CheckBox();
			this.chkShowPositiveSendResultDialog = new System.Windows.Forms.CheckBox();
			this.txtSMTPPassword = new System.Windows.Forms.TextBox();
			this.txtSMTPUserName = new System.Windows.Forms.TextBox();
			this.optSMTPLogInUsingGivenInformation = new System.Windows.Forms.RadioButton();
			this.optSMTPLogInUsingPOP3Information = new System.Windows.Forms.RadioButton();
			this.chkSMTPDemandsLogin = new System.Windows.Forms.CheckBox();
			this.lblSMTPPassword = new System.Windows.Forms.Label();
			this.lblSMTPUserName = new System.Windows.Forms.Label();
			this.labelWithDivider8 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this.labelWithDivider7 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this.labelWithDivider6 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this._SSTab1_TabPage3 = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this._PurgeButton = new System.Windows.Forms.Button();
			this.labelWithDivider10 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this.labelWithDivider11 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this.SmtpSSL = new System.Windows.Forms.CheckBox();
			this.Pop3SSL = new System.Windows.Forms.CheckBox();
			this.comUseStandardPorts = new System.Windows.Forms.Button();
			this.txtPOP3Port = new System.Windows.Forms.TextBox();
			this.txtSMTPPort = new System.Windows.Forms.TextBox();
			this.lblPOP32 = new System.Windows.Forms.Label();
			this.lblSMTP2 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.chkAllowAttachmentOpening = new System.Windows.Forms.CheckBox();
			this.labelWithDivider9 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
			this.SSTab1.SuspendLayout();
			this._SSTab1_TabPage0.SuspendLayout();
			this._SSTab1_TabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udDays)).BeginInit();
			this._SSTab1_TabPage2.SuspendLayout();
			this._SSTab1_TabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// OKButton
			// 
			this.OKButton.BackColor = System.Drawing.SystemColors.Control;
			this.OKButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.OKButton.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.OKButton, "OKButton");
			this.OKButton.Name = "OKButton";
			this.OKButton.UseVisualStyleBackColor = false;
			this.OKButton.Click += new System.EventHandler(this.Ok_Click);
			// 
			// CancelButton_Renamed
			// 
			this.CancelButton_Renamed.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton_Renamed.Cursor = System.Windows.Forms.Cursors.Default;
			this.CancelButton_Renamed.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton_Renamed.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.CancelButton_Renamed, "CancelButton_Renamed");
			this.CancelButton_Renamed.Name = "CancelButton_Renamed";
			this.CancelButton_Renamed.UseVisualStyleBackColor = false;
			// 
			// SSTab1
			// 
			this.SSTab1.Controls.Add(this._SSTab1_TabPage0);
			this.SSTab1.Controls.Add(this._SSTab1_TabPage1);
			this.SSTab1.Controls.Add(this._SSTab1_TabPage2);
			this.SSTab1.Controls.Add(this._SSTab1_TabPage3);
			resources.ApplyResources(this.SSTab1, "SSTab1");
			this.SSTab1.Name = "SSTab1";
			this.SSTab1.SelectedIndex = 0;
			// 
			// _SSTab1_TabPage0
			// 
			this._SSTab1_TabPage0.Controls.Add(this.txtPOP3Account);
			this._SSTab1_TabPage0.Controls.Add(this.txtPOP3Pwd);
			this._SSTab1_TabPage0.Controls.Add(this.lblPOP3Account);
			this._SSTab1_TabPage0.Controls.Add(this.lblPOP3Pwd);
			this._SSTab1_TabPage0.Controls.Add(this.labelWithDivider2);
			this._SSTab1_TabPage0.Controls.Add(this.txtSMTP);
			this._SSTab1_TabPage0.Controls.Add(this.txtPOP3);
			this._SSTab1_TabPage0.Controls.Add(this.lblSMTP);
			this._SSTab1_TabPage0.Controls.Add(this.lblPOP3);
			this._SSTab1_TabPage0.Controls.Add(this.labelWithDivider1);
			this._SSTab1_TabPage0.Controls.Add(this.txtEmailAddress);
			this._SSTab1_TabPage0.Controls.Add(this.txtUserName);
			this._SSTab1_TabPage0.Controls.Add(this.lblEmailAddress);
			this._SSTab1_TabPage0.Controls.Add(this.lblName);
			this._SSTab1_TabPage0.Controls.Add(this._userInformation);
			resources.ApplyResources(this._SSTab1_TabPage0, "_SSTab1_TabPage0");
			this._SSTab1_TabPage0.Name = "_SSTab1_TabPage0";
			this._SSTab1_TabPage0.UseVisualStyleBackColor = true;
			// 
			// txtPOP3Account
			// 
			this.txtPOP3Account.AcceptsReturn = true;
			this.txtPOP3Account.BackColor = System.Drawing.SystemColors.Window;
			this.txtPOP3Account.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LanriNia.Communicator.Email.Properties.Settings.Default, "POP3Account", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtPOP3Account.ForeColor = System.Drawing.SystemColors.WindowText;
			resources.ApplyResources(this.txtPOP3Account, "txtPOP3Account");
			this.txtPOP3Account.Name = "txtPOP3Account";
			this.txtPOP3Account.Text = global::LanriNia.Communicator.Email.Properties.Settings.Default.POP3Account;
			// 
			// txtPOP3Pwd
			// 
			this.txtPOP3Pwd.AcceptsReturn = true;
			this.txtPOP3Pwd.BackColor = System.Drawing.SystemColors.Window;
			this.txtPOP3Pwd.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LanriNia.Communicator.Email.Properties.Settings.Default, "POP3Password", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtPOP3Pwd.ForeColor = System.Drawing.SystemColors.WindowText;
			resources.ApplyResources(this.txtPOP3Pwd, "txtPOP3Pwd");
			this.txtPOP3Pwd.Name = "txtPOP3Pwd";
			this.txtPOP3Pwd.Text = global::LanriNia.Communicator.Email.Properties.Settings.Default.POP3Password;
			// 
			// lblPOP3Account
			// 
			this.lblPOP3Account.BackColor = System.Drawing.Color.Transparent;
			this.lblPOP3Account.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblPOP3Account.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblPOP3Account, "lblPOP3Account");
			this.lblPOP3Account.Name = "lblPOP3Account";
			// 
			// lblPOP3Pwd
			// 
			this.lblPOP3Pwd.BackColor = System.Drawing.Color.Transparent;
			this.lblPOP3Pwd.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblPOP3Pwd.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblPOP3Pwd, "lblPOP3Pwd");
			this.lblPOP3Pwd.Name = "lblPOP3Pwd";
			// 
			// labelWithDivider2
			// 
			this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelWithDivider2.Gap = 10;
			resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
			this.labelWithDivider2.Name = "labelWithDivider2";
			// 
			// txtSMTP
			// 
			this.txtSMTP.AcceptsReturn = true;
			this.txtSMTP.BackColor = System.Drawing.SystemColors.Window;
			this.txtSMTP.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LanriNia.Communicator.Email.Properties.Settings.Default, "SMTPServer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtSMTP.ForeColor = System.Drawing.SystemColors.WindowText;
			resources.ApplyResources(this.txtSMTP, "txtSMTP");
			this.txtSMTP.Name = "txtSMTP";
			this.txtSMTP.Text = global::LanriNia.Communicator.Email.Properties.Settings.Default.SMTPServer;
			this.txtSMTP.Validating += new System.ComponentModel.CancelEventHandler(this.txtSMTP_Validating);
			// 
			// txtPOP3
			// 
			this.txtPOP3.AcceptsReturn = true;
			this.txtPOP3.BackColor = System.Drawing.SystemColors.Window;
			this.txtPOP3.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LanriNia.Communicator.Email.Properties.Settings.Default, "POP3Server", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtPOP3.ForeColor = System.Drawing.SystemColors.WindowText;
			resources.ApplyResources(this.txtPOP3, "txtPOP3");
			this.txtPOP3.Name = "txtPOP3";
			this.txtPOP3.Text = global::LanriNia.Communicator.Email.Properties.Settings.Default.POP3Server;
			this.txtPOP3.Validating += new System.ComponentModel.CancelEventHandler(this.txtPOP3_Validating);
			// 
			// lblSMTP
			// 
			this.lblSMTP.BackColor = System.Drawing.Color.Transparent;
			this.lblSMTP.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblSMTP.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblSMTP, "lblSMTP");
			this.lblSMTP.Name = "lblSMTP";
			// 
			// lblPOP3
			// 
			this.lblPOP3.BackColor = System.Drawing.Color.Transparent;
			this.lblPOP3.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblPOP3.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblPOP3, "lblPOP3");
			this.lblPOP3.Name = "lblPOP3";
			// 
			// labelWithDivider1
			// 
			this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelWithDivider1.Gap = 10;
			resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
			this.labelWithDivider1.Name = "labelWithDivider1";
			// 
			// txtEmailAddress
			// 
			this.txtEmailAddress.AcceptsReturn = true;
			this.txtEmailAddress.BackColor = System.Drawing.SystemColors.Window;
			this.txtEmailAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtEmailAddress.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LanriNia.Communicator.Email.Properties.Settings.Default, "EmailAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtEmailAddress.ForeColor = System.Drawing.SystemColors.WindowText;
			resources.ApplyResources(this.txtEmailAddress, "txtEmailAddress");
			this.txtEmailAddress.Name = "txtEmailAddress";
			this.txtEmailAddress.Text = global::LanriNia.Communicator.Email.Properties.Settings.Default.EmailAddress;
			this.txtEmailAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtEmailAddress_Validating);
			// 
			// txtUserName
			// 
			this.txtUserName.AcceptsReturn = true;
			this.txtUserName.BackColor = System.Drawing.SystemColors.Window;
			this.txtUserName.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtUserName.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LanriNia.Communicator.Email.Properties.Settings.Default, "UserName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtUserName.ForeColor = System.Drawing.SystemColors.WindowText;
			resources.ApplyResources(this.txtUserName, "txtUserName");
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Text = global::LanriNia.Communicator.Email.Properties.Settings.Default.UserName;
			// 
			// lblEmailAddress
			// 
			this.lblEmailAddress.BackColor = System.Drawing.Color.Transparent;
			this.lblEmailAddress.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblEmailAddress.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblEmailAddress, "lblEmailAddress");
			this.lblEmailAddress.Name = "lblEmailAddress";
			// 
			// lblName
			// 
			this.lblName.BackColor = System.Drawing.Color.Transparent;
			this.lblName.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblName.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblName, "lblName");
			this.lblName.Name = "lblName";
			// 
			// _userInformation
			// 
			this._userInformation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this._userInformation.Gap = 10;
			resources.ApplyResources(this._userInformation, "_userInformation");
			this._userInformation.Name = "_userInformation";
			// 
			// _SSTab1_TabPage1
			// 
			this._SSTab1_TabPage1.Controls.Add(this.chkNotifyOnNewEmail);
			this._SSTab1_TabPage1.Controls.Add(this.udDays);
			this._SSTab1_TabPage1.Controls.Add(this.chkDeleteAtLast);
			this._SSTab1_TabPage1.Controls.Add(this.chkLeaveCopy);
			this._SSTab1_TabPage1.Controls.Add(this.cmdChangeNewMessagesSound);
			this._SSTab1_TabPage1.Controls.Add(this.cmdPlayNewMessagesSound);
			this._SSTab1_TabPage1.Controls.Add(this.chkPlaySoundOnNewMessages);
			this._SSTab1_TabPage1.Controls.Add(this.downloadIntervalCombo);
			this._SSTab1_TabPage1.Controls.Add(this.chkAutomaticallyStartDownload);
			this._SSTab1_TabPage1.Controls.Add(this.chkPerformDownloadCheck);
			this._SSTab1_TabPage1.Controls.Add(this.labelWithDivider5);
			this._SSTab1_TabPage1.Controls.Add(this.labelWithDivider4);
			this._SSTab1_TabPage1.Controls.Add(this.labelWithDivider3);
			resources.ApplyResources(this._SSTab1_TabPage1, "_SSTab1_TabPage1");
			this._SSTab1_TabPage1.Name = "_SSTab1_TabPage1";
			this._SSTab1_TabPage1.UseVisualStyleBackColor = true;
			// 
			// chkNotifyOnNewEmail
			// 
			this.chkNotifyOnNewEmail.BackColor = System.Drawing.Color.Transparent;
			this.chkNotifyOnNewEmail.Checked = global::LanriNia.Communicator.Email.Properties.Settings.Default.AllowEmailPopup;
			this.chkNotifyOnNewEmail.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkNotifyOnNewEmail.Cursor = System.Windows.Forms.Cursors.Default;
			this.chkNotifyOnNewEmail.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.Email.Properties.Settings.Default, "AllowEmailPopup", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkNotifyOnNewEmail.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.chkNotifyOnNewEmail, "chkNotifyOnNewEmail");
			this.chkNotifyOnNewEmail.Name = "chkNotifyOnNewEmail";
			this.chkNotifyOnNewEmail.UseVisualStyleBackColor = false;
			// 
			// udDays
			// 
			this.udDays.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::LanriNia.Communicator.Email.Properties.Settings.Default, "nRemoveFromServerAfterDays", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.udDays, "udDays");
			this.udDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.udDays.Name = "udDays";
			this.udDays.Value = global::LanriNia.Communicator.Email.Properties.Settings.Default.nRemoveFromServerAfterDays;
			// 
			// chkDeleteAtLast
			// 
			this.chkDeleteAtLast.BackColor = System.Drawing.Color.Transparent;
			this.chkDeleteAtLast.Checked = global::LanriNia.Communicator.Email.Properties.Settings.Default.bRemoveFromServerAfterDays;
			this.chkDeleteAtLast.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDeleteAtLast.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.Email.Properties.Settings.Default, "bRemoveFromServerAfterDays", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkDeleteAtLast.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", global::LanriNia.Communicator.Email.Properties.Settings.Default, "LeaveCopyOnServer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkDeleteAtLast.Enabled = global::LanriNia.Communicator.Email.Properties.Settings.Default.LeaveCopyOnServer;
			this.chkDeleteAtLast.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.chkDeleteAtLast, "chkDeleteAtLast");
			this.chkDeleteAtLast.Name = "chkDeleteAtLast";
			this.chkDeleteAtLast.UseVisualStyleBackColor = false;
			this.chkDeleteAtLast.CheckedChanged += new System.EventHandler(this.DeleteAtLast_CheckedChanged);
			this.chkDeleteAtLast.CheckStateChanged += new System.EventHandler(this.DeleteAtLast_CheckStateChanged);
			// 
			// chkLeaveCopy
			// 
			this.chkLeaveCopy.BackColor = System.Drawing.Color.Transparent;
			this.chkLeaveCopy.Checked = global::LanriNia.Communicator.Email.Properties.Settings.Default.LeaveCopyOnServer;
			this.chkLeaveCopy.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkLeaveCopy.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.Email.Properties.Settings.Default, "LeaveCopyOnServer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkLeaveCopy.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.chkLeaveCopy, "chkLeaveCopy");
			this.chkLeaveCopy.Name = "chkLeaveCopy";
			this.chkLeaveCopy.UseVisualStyleBackColor = false;
			this.chkLeaveCopy.CheckedChanged += new System.EventHandler(this.LeaveCopy_CheckedChanged);
			this.chkLeaveCopy.CheckStateChanged += new System.EventHandler(this.LeaveCopy_CheckStateChanged);
			// 
			// cmdChangeNewMessagesSound
			// 
			this.cmdChangeNewMessagesSound.BackColor = System.Drawing.SystemColors.Control;
			this.cmdChangeNewMessagesSound.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdChangeNewMessagesSound.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", global::LanriNia.Communicator.Email.Properties.Settings.Default, "PlaySoundOnNewMessages", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cmdChangeNewMessagesSound.Enabled = global::LanriNia.Communicator.Email.Properties.Settings.Default.PlaySoundOnNewMessages;
			this.cmdChangeNewMessagesSound.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.cmdChangeNewMessagesSound, "cmdChangeNewMessagesSound");
			this.cmdChangeNewMessagesSound.Name = "cmdChangeNewMessagesSound";
			this.cmdChangeNewMessagesSound.UseVisualStyleBackColor = false;
			this.cmdChangeNewMessagesSound.Click += new System.EventHandler(this.ChangeNewMessagesSound_Click);
			// 
			// cmdPlayNewMessagesSound
			// 
			this.cmdPlayNewMessagesSound.BackColor = System.Drawing.SystemColors.Control;
			this.cmdPlayNewMessagesSound.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdPlayNewMessagesSound.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", global::LanriNia.Communicator.Email.Properties.Settings.Default, "PlaySoundOnNewMessages", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cmdPlayNewMessagesSound.Enabled = global::LanriNia.Communicator.Email.Properties.Settings.Default.PlaySoundOnNewMessages;
			this.cmdPlayNewMessagesSound.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.cmdPlayNewMessagesSound, "cmdPlayNewMessagesSound");
			this.cmdPlayNewMessagesSound.Name = "cmdPlayNewMessagesSound";
			this.cmdPlayNewMessagesSound.UseVisualStyleBackColor = false;
			this.cmdPlayNewMessagesSound.Click += new System.EventHandler(this.PlayNewMessagesSound_Click);
			// 
			// chkPlaySoundOnNewMessages
			// 
			this.chkPlaySoundOnNewMessages.BackColor = System.Drawing.Color.Transparent;
			this.chkPlaySoundOnNewMessages.Checked = global::LanriNia.Communicator.Email.Properties.Settings.Default.PlaySoundOnNewMessages;
			this.chkPlaySoundOnNewMessages.Cursor = System.Windows.Forms.Cursors.Default;
			this.chkPlaySoundOnNewMessages.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.Email.Properties.Settings.Default, "PlaySoundOnNewMessages", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkPlaySoundOnNewMessages.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.chkPlaySoundOnNewMessages, "chkPlaySoundOnNewMessages");
			this.chkPlaySoundOnNewMessages.Name = "chkPlaySoundOnNewMessages";
			this.chkPlaySoundOnNewMessages.UseVisualStyleBackColor = false;
			// 
			// downloadIntervalCombo
			// 
			this.downloadIntervalCombo.BackColor = System.Drawing.SystemColors.Window;
			this.downloadIntervalCombo.Cursor = System.Windows.Forms.Cursors.Default;
			this.downloadIntervalCombo.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", global::LanriNia.Communicator.Email.Properties.Settings.Default, "PerformAutomaticDownloadCheck", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.downloadIntervalCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.downloadIntervalCombo.Enabled = global::LanriNia.Communicator.Email.Properties.Settings.Default.PerformAutomaticDownloadCheck;
			this.downloadIntervalCombo.ForeColor = System.Drawing.SystemColors.WindowText;
			resources.ApplyResources(this.downloadIntervalCombo, "downloadIntervalCombo");
			this.downloadIntervalCombo.Name = "downloadIntervalCombo";
			// 
			// chkAutomaticallyStartDownload
			// 
			this.chkAutomaticallyStartDownload.BackColor = System.Drawing.Color.Transparent;
			this.chkAutomaticallyStartDownload.Checked = global::LanriNia.Communicator.Email.Properties.Settings.Default.StartDownLoadAutomaticallyAfterCheck;
			this.chkAutomaticallyStartDownload.Cursor = System.Windows.Forms.Cursors.Default;
			this.chkAutomaticallyStartDownload.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", global::LanriNia.Communicator.Email.Properties.Settings.Default, "PerformAutomaticDownloadCheck", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkAutomaticallyStartDownload.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.Email.Properties.Settings.Default, "StartDownLoadAutomaticallyAfterCheck", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkAutomaticallyStartDownload.Enabled = global::LanriNia.Communicator.Email.Properties.Settings.Default.PerformAutomaticDownloadCheck;
			this.chkAutomaticallyStartDownload.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.chkAutomaticallyStartDownload, "chkAutomaticallyStartDownload");
			this.chkAutomaticallyStartDownload.Name = "chkAutomaticallyStartDownload";
			this.chkAutomaticallyStartDownload.UseVisualStyleBackColor = false;
			// 
			// chkPerformDownloadCheck
			// 
			this.chkPerformDownloadCheck.BackColor = System.Drawing.Color.Transparent;
			this.chkPerformDownloadCheck.Checked = global::LanriNia.Communicator.Email.Properties.Settings.Default.PerformAutomaticDownloadCheck;
			this.chkPerformDownloadCheck.Cursor = System.Windows.Forms.Cursors.Default;
			this.chkPerformDownloadCheck.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.Email.Properties.Settings.Default, "PerformAutomaticDownloadCheck", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkPerformDownloadCheck.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.chkPerformDownloadCheck, "chkPerformDownloadCheck");
			this.chkPerformDownloadCheck.Name = "chkPerformDownloadCheck";
			this.chkPerformDownloadCheck.UseVisualStyleBackColor = false;
			// 
			// labelWithDivider5
			// 
			this.labelWithDivider5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelWithDivider5.Gap = 10;
			resources.ApplyResources(this.labelWithDivider5, "labelWithDivider5");
			this.labelWithDivider5.Name = "labelWithDivider5";
			// 
			// labelWithDivider4
			// 
			this.labelWithDivider4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelWithDivider4.Gap = 10;
			resources.ApplyResources(this.labelWithDivider4, "labelWithDivider4");
			this.labelWithDivider4.Name = "labelWithDivider4";
			// 
			// labelWithDivider3
			// 
			this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelWithDivider3.Gap = 10;
			resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
			this.labelWithDivider3.Name = "labelWithDivider3";
			// 
			// _SSTab1_TabPage2
			// 
			this._SSTab1_TabPage2.Controls.Add(this.labelWithDivider13);
			this._SSTab1_TabPage2.Controls.Add(this.useShiftJisEncoding);
			this._SSTab1_TabPage2.Controls.Add(this.chkAutomaticallyAddContacts);
			this._SSTab1_TabPage2.Controls.Add(this.chkShowNegativeSendResultDialog);
			this._SSTab1_TabPage2.Controls.Add(this.chkShowPositiveSendResultDialog);
			this._SSTab1_TabPage2.Controls.Add(this.txtSMTPPassword);
			this._SSTab1_TabPage2.Controls.Add(this.txtSMTPUserName);
			this._SSTab1_TabPage2.Controls.Add(this.optSMTPLogInUsingGivenInformation);
			this._SSTab1_TabPage2.Controls.Add(this.optSMTPLogInUsingPOP3Information);
			this._SSTab1_TabPage2.Controls.Add(this.chkSMTPDemandsLogin);
			this._SSTab1_TabPage2.Controls.Add(this.lblSMTPPassword);
			this._SSTab1_TabPage2.Controls.Add(this.lblSMTPUserName);
			this._SSTab1_TabPage2.Controls.Add(this.labelWithDivider8);
			this._SSTab1_TabPage2.Controls.Add(this.labelWithDivider7);
			this._SSTab1_TabPage2.Controls.Add(this.labelWithDivider6);
			resources.ApplyResources(this._SSTab1_TabPage2, "_SSTab1_TabPage2");
			this._SSTab1_TabPage2.Name = "_SSTab1_TabPage2";
			this._SSTab1_TabPage2.UseVisualStyleBackColor = true;
			// 
			// labelWithDivider13
			// 
			this.labelWithDivider13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelWithDivider13.Gap = 10;
			resources.ApplyResources(this.labelWithDivider13, "labelWithDivider13");
			this.labelWithDivider13.Name = "labelWithDivider13";
			// 
			// useShiftJisEncoding
			// 
			this.useShiftJisEncoding.BackColor = System.Drawing.Color.Transparent;
			this.useShiftJisEncoding.Checked = global::LanriNia.Communicator.Email.Properties.Settings.Default.UseShiftJisEncoding;
			this.useShiftJisEncoding.Cursor = System.Windows.Forms.Cursors.Default;
			this.useShiftJisEncoding.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.Email.Properties.Settings.Default, "useShiftJisEncoding", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.useShiftJisEncoding.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.useShiftJisEncoding, "useShiftJisEncoding");
			this.useShiftJisEncoding.Name = "useShiftJisEncoding";
			this.useShiftJisEncoding.UseVisualStyleBackColor = false;
			// 
			// chkAutomaticallyAddContacts
			// 
			this.chkAutomaticallyAddContacts.BackColor = System.Drawing.Color.Transparent;
			this.chkAutomaticallyAddContacts.Checked = global::LanriNia.Communicator.Email.Properties.Settings.Default.AddRecipientToAddressBookOnReply;
			this.chkAutomaticallyAddContacts.Cursor = System.Windows.Forms.Cursors.Default;
			this.chkAutomaticallyAddContacts.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.Email.Properties.Settings.Default, "AddRecipientToAddressBookOnReply", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkAutomaticallyAddContacts.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.chkAutomaticallyAddContacts, "chkAutomaticallyAddContacts");
			this.chkAutomaticallyAddContacts.Name = "chkAutomaticallyAddContacts";
			this.chkAutomaticallyAddContacts.UseVisualStyleBackColor = false;
			// 
			// chkShowNegativeSendResultDialog
			// 
			this.chkShowNegativeSendResultDialog.BackColor = System.Drawing.Color.Transparent;
			this.chkShowNegativeSendResultDialog.Checked = global::LanriNia.Communicator.Email.Properties.Settings.Default.ShowNegativeSendResultDialog;
			this.chkShowNegativeSendResultDialog.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowNegativeSendResultDialog.Cursor = System.Windows.Forms.Cursors.Default;
			this.chkShowNegativeSendResultDialog.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.Email.Properties.Settings.Default, "ShowNegativeSendResultDialog", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkShowNegativeSendResultDialog.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.chkShowNegativeSendResultDialog, "chkShowNegativeSendResultDialog");
			this.chkShowNegativeSendResultDialog.Name = "chkShowNegativeSendResultDialog";
			this.chkShowNegativeSendResultDialog.UseVisualStyleBackColor = false;
			// 
			// chkShowPositiveSendResultDialog
			// 
			this.chkShowPositiveSendResultDialog.BackColor = System.Drawing.Color.Transparent;
			this.chkShowPositiveSendResultDialog.Checked = global::LanriNia.Communicator.Email.Properties.Settings.Default.ShowPositiveSendResultDialog;
			this.chkShowPositiveSendResultDialog.Cursor = System.Windows.Forms.Cursors.Default;
			this.chkShowPositiveSendResultDialog.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.Email.Properties.Settings.Default, "ShowPositiveSendResultDialog", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkShowPositiveSendResultDialog.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.chkShowPositiveSendResultDialog, "chkShowPositiveSendResultDialog");
			this.chkShowPositiveSendResultDialog.Name = "chkShowPositiveSendResultDialog";
			this.chkShowPositiveSendResultDialog.UseVisualStyleBackColor = false;
			// 
			// txtSMTPPassword
			// 
			this.txtSMTPPassword.AcceptsReturn = true;
			this.txtSMTPPassword.BackColor = System.Drawing.SystemColors.Window;
			this.txtSMTPPassword.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtSMTPPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LanriNia.Communicator.Email.Properties.Settings.Default, "SMTPPassword", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtSMTPPassword.ForeColor = System.Drawing.SystemColors.WindowText;
			resources.ApplyResources(this.txtSMTPPassword, "txtSMTPPassword");
			this.txtSMTPPassword.Name = "txtSMTPPassword";
			this.txtSMTPPassword.Text = global::LanriNia.Communicator.Email.Properties.Settings.Default.SMTPPassword;
			// 
			// txtSMTPUserName
			// 
			this.txtSMTPUserName.AcceptsReturn = true;
			this.txtSMTPUserName.BackColor = System.Drawing.SystemColors.Window;
			this.txtSMTPUserName.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtSMTPUserName.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::LanriNia.Communicator.Email.Properties.Settings.Default, "SMTPAccount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtSMTPUserName.ForeColor = System.Drawing.SystemColors.WindowText;
			resources.ApplyResources(this.txtSMTPUserName, "txtSMTPUserName");
			this.txtSMTPUserName.Name = "txtSMTPUserName";
			this.txtSMTPUserName.Text = global::LanriNia.Communicator.Email.Properties.Settings.Default.SMTPAccount;
			// 
			// optSMTPLogInUsingGivenInformation
			// 
			this.optSMTPLogInUsingGivenInformation.BackColor = System.Drawing.Color.Transparent;
			this.optSMTPLogInUsingGivenInformation.Cursor = System.Windows.Forms.Cursors.Default;
			this.optSMTPLogInUsingGivenInformation.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.optSMTPLogInUsingGivenInformation, "optSMTPLogInUsingGivenInformation");
			this.optSMTPLogInUsingGivenInformation.Name = "optSMTPLogInUsingGivenInformation";
			this.optSMTPLogInUsingGivenInformation.UseVisualStyleBackColor = false;
			this.optSMTPLogInUsingGivenInformation.CheckedChanged += new System.EventHandler(this.SMTPLogInUsingGivenInformation_CheckedChanged);
			// 
			// optSMTPLogInUsingPOP3Information
			// 
			this.optSMTPLogInUsingPOP3Information.BackColor = System.Drawing.Color.Transparent;
			this.optSMTPLogInUsingPOP3Information.Checked = true;
			this.optSMTPLogInUsingPOP3Information.Cursor = System.Windows.Forms.Cursors.Default;
			this.optSMTPLogInUsingPOP3Information.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.optSMTPLogInUsingPOP3Information, "optSMTPLogInUsingPOP3Information");
			this.optSMTPLogInUsingPOP3Information.Name = "optSMTPLogInUsingPOP3Information";
			this.optSMTPLogInUsingPOP3Information.TabStop = true;
			this.optSMTPLogInUsingPOP3Information.UseVisualStyleBackColor = false;
			this.optSMTPLogInUsingPOP3Information.CheckedChanged += new System.EventHandler(this.SMTPLogInUsingPOP3Information_CheckedChanged);
			// 
			// chkSMTPDemandsLogin
			// 
			this.chkSMTPDemandsLogin.BackColor = System.Drawing.Color.Transparent;
			this.chkSMTPDemandsLogin.Checked = global::LanriNia.Communicator.Email.Properties.Settings.Default.SMTPDemandsLogin;
			this.chkSMTPDemandsLogin.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSMTPDemandsLogin.Cursor = System.Windows.Forms.Cursors.Default;
			this.chkSMTPDemandsLogin.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.Email.Properties.Settings.Default, "SMTPDemandsLogin", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkSMTPDemandsLogin.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.chkSMTPDemandsLogin, "chkSMTPDemandsLogin");
			this.chkSMTPDemandsLogin.Name = "chkSMTPDemandsLogin";
			this.chkSMTPDemandsLogin.UseVisualStyleBackColor = false;
			this.chkSMTPDemandsLogin.CheckedChanged += new System.EventHandler(this.SMTPDemandsLogin_CheckedChanged);
			// 
			// lblSMTPPassword
			// 
			this.lblSMTPPassword.BackColor = System.Drawing.Color.Transparent;
			this.lblSMTPPassword.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblSMTPPassword.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblSMTPPassword, "lblSMTPPassword");
			this.lblSMTPPassword.Name = "lblSMTPPassword";
			// 
			// lblSMTPUserName
			// 
			this.lblSMTPUserName.BackColor = System.Drawing.Color.Transparent;
			this.lblSMTPUserName.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblSMTPUserName.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblSMTPUserName, "lblSMTPUserName");
			this.lblSMTPUserName.Name = "lblSMTPUserName";
			// 
			// labelWithDivider8
			// 
			this.labelWithDivider8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelWithDivider8.Gap = 10;
			resources.ApplyResources(this.labelWithDivider8, "labelWithDivider8");
			this.labelWithDivider8.Name = "labelWithDivider8";
			// 
			// labelWithDivider7
			// 
			this.labelWithDivider7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelWithDivider7.Gap = 10;
			resources.ApplyResources(this.labelWithDivider7, "labelWithDivider7");
			this.labelWithDivider7.Name = "labelWithDivider7";
			// 
			// labelWithDivider6
			// 
			this.labelWithDivider6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelWithDivider6.Gap = 10;
			resources.ApplyResources(this.labelWithDivider6, "labelWithDivider6");
			this.labelWithDivider6.Name = "labelWithDivider6";
			// 
			// _SSTab1_TabPage3
			// 
			this._SSTab1_TabPage3.Controls.Add(this.label1);
			this._SSTab1_TabPage3.Controls.Add(this._PurgeButton);
			this._SSTab1_TabPage3.Controls.Add(this.labelWithDivider10);
			this._SSTab1_TabPage3.Controls.Add(this.labelWithDivider11);
			this._SSTab1_TabPage3.Controls.Add(this.SmtpSSL);
			this._SSTab1_TabPage3.Controls.Add(this.Pop3SSL);
			this._SSTab1_TabPage3.Controls.Add(this.comUseStandardPorts);
			this._SSTab1_TabPage3.Controls.Add(this.txtPOP3Port);
			this._SSTab1_TabPage3.Controls.Add(this.txtSMTPPort);
			this._SSTab1_TabPage3.Controls.Add(this.lblPOP32);
			this._SSTab1_TabPage3.Controls.Add(this.lblSMTP2);
			this._SSTab1_TabPage3.Controls.Add(this.checkBox1);
			this._SSTab1_TabPage3.Controls.Add(this.chkAllowAttachmentOpening);
			this._SSTab1_TabPage3.Controls.Add(this.labelWithDivider9);
			resources.ApplyResources(this._SSTab1_TabPage3, "_SSTab1_TabPage3");
			this._SSTab1_TabPage3.Name = "_SSTab1_TabPage3";
			this._SSTab1_TabPage3.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// _PurgeButton
			// 
			resources.ApplyResources(this._PurgeButton, "_PurgeButton");
			this._PurgeButton.Name = "_PurgeButton";
			this._PurgeButton.UseVisualStyleBackColor = true;
			this._PurgeButton.Click += new System.EventHandler(this.PurgeButtonClicked);
			// 
			// labelWithDivider10
			// 
			this.labelWithDivider10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelWithDivider10.Gap = 10;
			resources.ApplyResources(this.labelWithDivider10, "labelWithDivider10");
			this.labelWithDivider10.Name = "labelWithDivider10";
			// 
			// labelWithDivider11
			// 
			this.labelWithDivider11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelWithDivider11.Gap = 10;
			resources.ApplyResources(this.labelWithDivider11, "labelWithDivider11");
			this.labelWithDivider11.Name = "labelWithDivider11";
			// 
			// SmtpSSL
			// 
			this.SmtpSSL.BackColor = System.Drawing.Color.Transparent;
			this.SmtpSSL.Checked = global::LanriNia.Communicator.Email.Properties.Settings.Default.SMTPUseSSL;
			this.SmtpSSL.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.Email.Properties.Settings.Default, "SMTPUseSSL", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.SmtpSSL, "SmtpSSL");
			this.SmtpSSL.Name = "SmtpSSL";
			this.SmtpSSL.UseVisualStyleBackColor = false;
			// 
			// Pop3SSL
			// 
			this.Pop3SSL.BackColor = System.Drawing.Color.Transparent;
			this.Pop3SSL.Checked = global::LanriNia.Communicator.Email.Properties.Settings.Default.POP3UseSSL;
			this.Pop3SSL.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.Email.Properties.Settings.Default, "POP3UseSSL", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.Pop3SSL, "Pop3SSL");
			this.Pop3SSL.Name = "Pop3SSL";
			this.Pop3SSL.UseVisualStyleBackColor = false;
			// 
			// comUseStandardPorts
			// 
			this.comUseStandardPorts.BackColor = System.Drawing.SystemColors.Control;
			this.comUseStandardPorts.CausesValidation = false;
			this.comUseStandardPorts.Cursor = System.Windows.Forms.Cursors.Default;
			this.comUseStandardPorts.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.comUseStandardPorts, "comUseStandardPorts");
			this.comUseStandardPorts.Name = "comUseStandardPorts";
			this.comUseStandardPorts.UseVisualStyleBackColor = false;
			this.comUseStandardPorts.Click += new System.EventHandler(this.comUseStandardPorts_Click);
			// 
			// txtPOP3Port
			// 
			this.txtPOP3Port.AcceptsReturn = true;
			this.txtPOP3Port.BackColor = System.Drawing.SystemColors.Window;
			this.txtPOP3Port.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtPOP3Port.ForeColor = System.Drawing.SystemColors.WindowText;
			resources.ApplyResources(this.txtPOP3Port, "txtPOP3Port");
			this.txtPOP3Port.Name = "txtPOP3Port";
			// 
			// txtSMTPPort
			// 
			this.txtSMTPPort.AcceptsReturn = true;
			this.txtSMTPPort.BackColor = System.Drawing.SystemColors.Window;
			this.txtSMTPPort.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtSMTPPort.ForeColor = System.Drawing.SystemColors.WindowText;
			resources.ApplyResources(this.txtSMTPPort, "txtSMTPPort");
			this.txtSMTPPort.Name = "txtSMTPPort";
			// 
			// lblPOP32
			// 
			this.lblPOP32.BackColor = System.Drawing.Color.Transparent;
			this.lblPOP32.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblPOP32.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblPOP32, "lblPOP32");
			this.lblPOP32.Name = "lblPOP32";
			// 
			// lblSMTP2
			// 
			this.lblSMTP2.BackColor = System.Drawing.Color.Transparent;
			this.lblSMTP2.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblSMTP2.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblSMTP2, "lblSMTP2");
			this.lblSMTP2.Name = "lblSMTP2";
			// 
			// checkBox1
			// 
			this.checkBox1.BackColor = System.Drawing.Color.Transparent;
			this.checkBox1.Checked = global::LanriNia.Communicator.Email.Properties.Settings.Default.AskToOpenAttachemtEachTime;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Cursor = System.Windows.Forms.Cursors.Default;
			this.checkBox1.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.Email.Properties.Settings.Default, "AskToOpenAttachemtEachTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkBox1.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", global::LanriNia.Communicator.Email.Properties.Settings.Default, "OpenAttachmentsAllowed", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.checkBox1.Enabled = global::LanriNia.Communicator.Email.Properties.Settings.Default.OpenAttachmentsAllowed;
			this.checkBox1.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.UseVisualStyleBackColor = false;
			// 
			// chkAllowAttachmentOpening
			// 
			this.chkAllowAttachmentOpening.BackColor = System.Drawing.Color.Transparent;
			this.chkAllowAttachmentOpening.Checked = global::LanriNia.Communicator.Email.Properties.Settings.Default.OpenAttachmentsAllowed;
			this.chkAllowAttachmentOpening.Cursor = System.Windows.Forms.Cursors.Default;
			this.chkAllowAttachmentOpening.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::LanriNia.Communicator.Email.Properties.Settings.Default, "OpenAttachmentsAllowed", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkAllowAttachmentOpening.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.chkAllowAttachmentOpening, "chkAllowAttachmentOpening");
			this.chkAllowAttachmentOpening.Name = "chkAllowAttachmentOpening";
			this.chkAllowAttachmentOpening.UseVisualStyleBackColor = false;
			this.chkAllowAttachmentOpening.CheckStateChanged += new System.EventHandler(this.AllowAttachmentOpening_CheckStateChanged);
			// 
			// labelWithDivider9
			// 
			this.labelWithDivider9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.labelWithDivider9.Gap = 10;
			resources.ApplyResources(this.labelWithDivider9, "labelWithDivider9");
			this.labelWithDivider9.Name = "labelWithDivider9";
			// 
			// ConfigureDialog
			// 
			this.AcceptButton = this.OKButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.CancelButton_Renamed;
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.CancelButton_Renamed);
			this.Controls.Add(this.SSTab1);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigureDialog";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.ConfigureDialog_Load);
			this.SSTab1.ResumeLayout(false);
			this._SSTab1_TabPage0.ResumeLayout(false);
			this._SSTab1_TabPage0.PerformLayout();
			this._SSTab1_TabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.udDays)).EndInit();
			this._SSTab1_TabPage2.ResumeLayout(false);
			this._SSTab1_TabPage2.PerformLayout();
			this._SSTab1_TabPage3.ResumeLayout(false);
			this._SSTab1_TabPage3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		private LanriNia.Communicator.EmailEngine.Folders _folders;

		/// <summary>
		/// Folder store that the purge button empties. It is assigned by whoever opens the dialog.
		/// </summary>
		public LanriNia.Communicator.EmailEngine.Folders Folders
		{
			get { return _folders; }
			set { _folders = value; }
		}

        private EmailDocument _emailDocument;

        /// <summary>
        /// Document whose e-mail list is refreshed after a purge.
        /// </summary>
        public EmailDocument EmailDocument
		{
			get { return _emailDocument; }
			set { _emailDocument = value; }
		}
	}
}
