/*
 * Shows and edits the Skype account settings through a presenter, which owns the credentials, the
 * login state and the connection checks. The constructor subscribes to the presenter's
 * login-result and connection-state events, and the form's closing handler removes those
 * subscriptions. On load the form first checks the premium flag and then picks a view. The
 * parameterless SetView ranks missing credentials above a lost connection, and both above the
 * login state. Button and link handlers pass the user's actions to the presenter, and its events
 * then drive the next view change.
 */
namespace LanriNia.Communicator.SkypePlugin.Forms.SkypeSettings
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using PluginUtilities.Displays;
    using LanriNia.Communicator.SkypePlugin.Properties;
    using LanriNia.Communicator.SkypePlugin.Utilities;
    using LanriNia.Communicator.SkypeContracts;

    /// <summary>
    /// Represents Skype Settings dialog
    /// </summary>
    internal partial class SkypeSettings : Form
    {
        /// <summary>
        /// Creates new <see cref="SkypeSettings"/> instance
        /// </summary>
        /// <param name="presenter">The <see cref="SkypeSettingsPresenter"/> instance</param>
        public SkypeSettings(SkypeSettingsPresenter presenter)
        {
            this.InitializeComponent();
            this._presenter = presenter;
            // The subscriptions are made in the constructor, before Load, so a presenter event can
            // update controls before the first view is chosen; SkypeSettingsFormClosed removes
            // both handlers again.
            this._presenter.OnLoginResult +=
                new EventHandler<LoginStateEventArgs>(this.UpdateLoginView);
            this._presenter.ConnectionStateChanged += OnInternetConnectionStateChanged;
        }

        /// <summary>
        /// Event handler for loading dialog
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void SkypeSettingsLoad(object sender, EventArgs e)
        {
            // The premium check runs first, so a non-premium user sees the message before any view
            // is built; SetView runs afterwards whether or not Close was called.
            this.CloseSettingsIfNotPremiumVersion();
            this.SetView();
        }

        /// <summary>
        /// Chooses the view by priority: with no stored credentials the no-credentials view wins,
        /// then a missing connection, and only then the presenter's login state. For example,
        /// stored credentials with no connection give the disconnected view even if the presenter
        /// reports LoggedIn.
        /// </summary>
        private void SetView()
        {
            if (!this._presenter.HasCredentials())
            {
                this.SetNoCredentialsView();
                return;
            }

            if (!this._presenter.IsConnectedToInternet())
            {
                this.SetDisconnectedView();
                return;
            }

            // Delegates to the overload, which switches on LoginStateEnum.
            this.SetView(this._presenter.LoginState);
        }

        /// <summary>
        /// sets "logged in" view
        /// </summary>
        private void SetLoggedInView()
        {
            // The credentials are a key/value pair: Key fills the user name box and Value fills
            // the password box.
            var credentials = this._presenter.GetCredentials();
            this.uNameTextBox.Text = credentials.Key;
            this.pwdTextBox.Text = credentials.Value;
            this.statusGroupBox.Visible = true;
            this.uNameTextBox.Enabled = false;
            this.pwdTextBox.Enabled = false;
            this.clearButton.Visible = false;
            this.loginButton.Text = LanriNia.Communicator.SkypePlugin.Properties.Resources.LogoutLabel;
            this.loginButton.Enabled = true;
            // Of the view methods, only this one enables the privacy tab, so clearing history is
            // reachable only while logged in.
            this.privacyTabPage.Enabled = true;
            this.statusTextLabel.Text = LanriNia.Communicator.SkypePlugin.Properties.Resources.LoggedInLabel;
            this.createAccountLinkLabel.Visible = false;
        }

        /// <summary>
        /// sets "logged out" view
        /// </summary>
        private void SetLoggedOutView()
        {
            // Unlike the other view methods with credentials, this one leaves
            // statusGroupBox.Visible unchanged, so the group keeps whatever visibility the
            // previous view or the designer gave it.
            var credentials = this._presenter.GetCredentials();
            // Changing the text fires CredentialsTextChanged, which recomputes
            // loginButton.Enabled; the explicit assignment a few lines below runs later and so
            // decides the final state.
            this.uNameTextBox.Text = credentials.Key;
            this.pwdTextBox.Text = credentials.Value;
            this.loginButton.Text = LanriNia.Communicator.SkypePlugin.Properties.Resources.LoginLabel;
            this.loginButton.Enabled = true;
            this.clearButton.Visible = true;
            this.uNameTextBox.Enabled = true;
            this.pwdTextBox.Enabled = true;
            this.privacyTabPage.Enabled = false;
            this.statusTextLabel.Text = LanriNia.Communicator.SkypePlugin.Properties.Resources.LoggedOutLabel;
            this.createAccountLinkLabel.Visible = false;
        }

        /// <summary>
        /// Sets "No credentials" view
        /// </summary>
        private void SetNoCredentialsView()
        {
            // The status label is not updated here because the status group is hidden; the
            // create-account link is shown only in this view.
            this.loginButton.Text = LanriNia.Communicator.SkypePlugin.Properties.Resources.LoginLabel;
            this.statusGroupBox.Visible = false;
            this.loginButton.Enabled = false;
            // Clearing the boxes fires CredentialsTextChanged when their text changes, and with
            // empty text it also yields false, which matches the disabled button set just above.
            this.uNameTextBox.Text = string.Empty;
            this.pwdTextBox.Text = string.Empty;
            this.privacyTabPage.Enabled = false;
            this.clearButton.Visible = false;
            this.uNameTextBox.Enabled = true;
            this.pwdTextBox.Enabled = true;
            this.createAccountLinkLabel.Visible = true;
        }

        /// <summary>
        /// Sets Logging in view
        /// </summary>
        private void SetLoggingInView()
        {
            // During a pending login, the text boxes and the login button are disabled so the user
            // cannot edit credentials or start a second request until the presenter reports a
            // result.
            var credentials = this._presenter.GetCredentials();
            this.uNameTextBox.Text = credentials.Key;
            this.pwdTextBox.Text = credentials.Value;
            this.statusGroupBox.Visible = true;
            this.uNameTextBox.Enabled = false;
            this.pwdTextBox.Enabled = false;
            this.clearButton.Visible = false;
            this.loginButton.Text = LanriNia.Communicator.SkypePlugin.Properties.Resources.LoginLabel;
            this.loginButton.Enabled = false;
            this.privacyTabPage.Enabled = false;
            this.statusTextLabel.Text = LanriNia.Communicator.SkypePlugin.Properties.Resources.LoggingInLabel;
            this.createAccountLinkLabel.Visible = false;
        }

        /// <summary>
        /// Sets Logging out view
        /// </summary>
        private void SetLoggingOutView()
        {
            // The button keeps the logout caption but is disabled until the presenter reports the
            // outcome of the logout.
            var credentials = this._presenter.GetCredentials();
            this.uNameTextBox.Text = credentials.Key;
            this.pwdTextBox.Text = credentials.Value;
            this.statusGroupBox.Visible = true;
            this.uNameTextBox.Enabled = false;
            this.pwdTextBox.Enabled = false;
            this.clearButton.Visible = false;
            this.loginButton.Text = LanriNia.Communicator.SkypePlugin.Properties.Resources.LogoutLabel;
            this.loginButton.Enabled = false;
            this.privacyTabPage.Enabled = false;
            this.statusTextLabel.Text = LanriNia.Communicator.SkypePlugin.Properties.Resources.LoggingOutLabel;
            this.createAccountLinkLabel.Visible = false;
        }

        /// <summary>
        /// Sets no internet connection view
        /// </summary>
        private void SetDisconnectedView()
        {
            // Matches the logging-in view except for the status text, so no login can be started
            // while the presenter reports no connection.
            var credentials = this._presenter.GetCredentials();
            this.uNameTextBox.Text = credentials.Key;
            this.pwdTextBox.Text = credentials.Value;
            this.statusGroupBox.Visible = true;
            this.uNameTextBox.Enabled = false;
            this.pwdTextBox.Enabled = false;
            this.clearButton.Visible = false;
            this.loginButton.Text = LanriNia.Communicator.SkypePlugin.Properties.Resources.LoginLabel;
            this.loginButton.Enabled = false;
            this.privacyTabPage.Enabled = false;
            this.statusTextLabel.Text = LanriNia.Communicator.SkypePlugin.Properties.Resources.NoInternetConnection;
            this.createAccountLinkLabel.Visible = false;
        }

        /// <summary>
        /// Event handler for login button click event
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void LoginButtonClick(object sender, EventArgs e)
        {
            // The presenter's IsLoggedIn flag, not the button caption, decides between login and
            // logout. The result arrives later through OnLoginResult and UpdateLoginView.
            if (!this._presenter.IsLoggedIn)
            {
                this._presenter.LogIn(this.uNameTextBox.Text, this.pwdTextBox.Text);
            }
            else
            {
                this._presenter.LogOut();
            }
        }

        /// <summary>
        /// Event handler for crediantals text changed event
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void CredentialsTextChanged(object sender, EventArgs e)
        {
            // The button is enabled only when both boxes are non-empty: user name "a" with an
            // empty password gives false, and it becomes true once a password character is typed.
            this.loginButton.Enabled = !string.IsNullOrEmpty(this.uNameTextBox.Text)
                && !string.IsNullOrEmpty(this.pwdTextBox.Text);
        }

        /// <summary>
        /// Event handler for "create account" link label link click event
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void CreateAccountLinkLabelLinkClicked(
            object sender, 
            LinkLabelLinkClickedEventArgs e)
        {
            this._presenter.CreateNewAccount();
        }

        /// <summary>
        /// Event handler for clear history button click event
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void BtnClearHistoryClick(object sender, EventArgs e)
        {
            // History is cleared only when the user confirms with OK; Cancel or closing the box
            // leaves it untouched.
            DialogResult result = 
                MessageBox.Show(
                    Resources.ClearHistoryConfirmation,
                    Resources.SkypePluginName,
                    MessageBoxButtons.OKCancel);

            if (result == DialogResult.OK)
            {
                this._presenter.ClearHistory();
            }
        }

        /// <summary>
        /// Event handler for login state update event
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void UpdateLoginView(object sender, LoginStateEventArgs e)
        {
            // A null or empty message skips the message box. Any message is shown before the view
            // changes, so the old view stays visible while it is open.
            if (!string.IsNullOrEmpty(e.Message))
            {
                MessageBox.Show(e.Message, Resources.SkypePluginName);
            }

            this.SetView(e.LoginState);
        }

        /// <summary>
        /// Sets view depending on the current state
        /// </summary>
        /// <param name="state">The current state</param>
        private void SetView(LoginStateEnum state)
        {
            // Only the four listed states change the controls; any other value leaves the current
            // view as it is.
            switch (state)
            {
                case LoginStateEnum.LoggedIn:
                    this.SetLoggedInView();
                    break;
                case LoginStateEnum.LoggedOut:
                    this.SetLoggedOutView();
                    break;
                case LoginStateEnum.LoggingIn:
                    this.SetLoggingInView();
                    break;
                case LoginStateEnum.LoggingOut:
                    this.SetLoggingOutView();
                    break;
            }
        }

        /// <summary>
        /// Event handler for form close event
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void SkypeSettingsFormClosed(object sender, FormClosedEventArgs e)
        {
            // A new delegate for the same method on the same instance compares equal, so this
            // removes the constructor's subscription. Without the removal, the presenter's event
            // would keep this form reachable and keep calling its handlers after it closes.
            this._presenter.OnLoginResult -=
                new EventHandler<LoginStateEventArgs>(this.UpdateLoginView);
            this._presenter.ConnectionStateChanged -= OnInternetConnectionStateChanged;
        }

        /// <summary>
        /// Event handler for clear button click event
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event arguments</param>
        private void ClearButtonClick(object sender, EventArgs e)
        {
            // After deleting the credentials, the no-credentials view is set directly, without
            // asking the presenter for its state again.
            this._presenter.DeleteCredentials();
            this.SetNoCredentialsView();
        }

        private void CloseSettingsIfNotPremiumVersion()
        {
            // A non-premium user gets the message and the form is asked to close.
            if (!this._presenter.IsPremium)
            {
                CommunicatorMessageBox.Show(
                    Resources.SkypePluginName,
                    Resources.NotPremiumMessage);
                this.Close();
            }
        }

        private void OnInternetConnectionStateChanged(object sender, EventArgs args)
        {
            // A connection change re-runs the full priority check, so when the connection returns
            // the view falls back to the view for the current login state or for missing
            // credentials.
            this.SetView();
        }

        private void SkypeDiscontinuedLinkLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The page address is the resource URL with the presenter's culture string appended
            // directly, with no separator added here.
            this.OpenWebPage(Resources.WrongWindowsVersionUrl + this._presenter.GetCulture()); 
        }

        private void OpenWebPage(string address)
        {
            System.Diagnostics.Process.Start(address);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and the container exists;
            // base.Dispose then releases the form's controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = 
                new ComponentResourceManager(typeof(SkypeSettings));
            this.closeButton = new Button();
            this.accountGroupBox = new GroupBox();
            this.clearButton = new Button();
            this.createAccountLinkLabel = new LinkLabel();
            this.pwdLabel = new Label();
            this.userNameLabel = new Label();
            this.pwdTextBox = new TextBox();
            this.uNameTextBox = new TextBox();
            this.loginButton = new Button();
            this.historyGroupBox = new GroupBox();
            this.historyLabel = new Label();
            this.btnClearHistory = new Button();
            this.statusGroupBox = new GroupBox();
            this.statusTextLabel = new Label();
            this.statusLabel = new Label();
            this.tabControl1 = new TabControl();
            this.accountTabPage = new TabPage();
            this._skypeDiscontinuedLink = new LinkLabel();
            this.privacyTabPage = new TabPage();
            this.accountGroupBox.SuspendLayout();
            this.historyGroupBox.SuspendLayout();
            this.statusGroupBox.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.accountTabPage.SuspendLayout();
            this.privacyTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // accountGroupBox
            // 
            this.accountGroupBox.Controls.Add(this.clearButton);
            this.accountGroupBox.Controls.Add(this.createAccountLinkLabel);
            this.accountGroupBox.Controls.Add(this.pwdLabel);
            this.accountGroupBox.Controls.Add(this.userNameLabel);
            this.accountGroupBox.Controls.Add(this.pwdTextBox);
            this.accountGroupBox.Controls.Add(this.uNameTextBox);
            this.accountGroupBox.Controls.Add(this.loginButton);
            resources.ApplyResources(this.accountGroupBox, "accountGroupBox");
            this.accountGroupBox.Name = "accountGroupBox";
            this.accountGroupBox.TabStop = false;
            // 
            // clearButton
            // 
            resources.ApplyResources(this.clearButton, "clearButton");
            this.clearButton.Name = "clearButton";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new EventHandler(this.ClearButtonClick);
            // 
            // createAccountLinkLabel
            // 
            resources.ApplyResources(this.createAccountLinkLabel, "createAccountLinkLabel");
            this.createAccountLinkLabel.Name = "createAccountLinkLabel";
            this.createAccountLinkLabel.TabStop = true;
            this.createAccountLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.CreateAccountLinkLabelLinkClicked);
            // 
            // pwdLabel
            // 
            resources.ApplyResources(this.pwdLabel, "pwdLabel");
            this.pwdLabel.Name = "pwdLabel";
            // 
            // userNameLabel
            // 
            resources.ApplyResources(this.userNameLabel, "userNameLabel");
            this.userNameLabel.Name = "userNameLabel";
            // 
            // pwdTextBox
            // 
            resources.ApplyResources(this.pwdTextBox, "pwdTextBox");
            this.pwdTextBox.Name = "pwdTextBox";
            this.pwdTextBox.UseSystemPasswordChar = true;
            this.pwdTextBox.TextChanged += new EventHandler(this.CredentialsTextChanged);
            // 
            // uNameTextBox
            // 
            resources.ApplyResources(this.uNameTextBox, "uNameTextBox");
            this.uNameTextBox.Name = "uNameTextBox";
            this.uNameTextBox.TextChanged += new EventHandler(this.CredentialsTextChanged);
            // 
            // loginButton
            // 
            resources.ApplyResources(this.loginButton, "loginButton");
            this.loginButton.Name = "loginButton";
            this.loginButton.UseVisualStyleBackColor = true;
            this.loginButton.Click += new EventHandler(this.LoginButtonClick);
            // 
            // historyGroupBox
            // 
            this.historyGroupBox.Controls.Add(this.historyLabel);
            this.historyGroupBox.Controls.Add(this.btnClearHistory);
            resources.ApplyResources(this.historyGroupBox, "historyGroupBox");
            this.historyGroupBox.Name = "historyGroupBox";
            this.historyGroupBox.TabStop = false;
            // 
            // historyLabel
            // 
            resources.ApplyResources(this.historyLabel, "historyLabel");
            this.historyLabel.Name = "historyLabel";
            // 
            // btnClearHistory
            // 
            resources.ApplyResources(this.btnClearHistory, "btnClearHistory");
            this.btnClearHistory.Name = "btnClearHistory";
            this.btnClearHistory.UseVisualStyleBackColor = true;
            this.btnClearHistory.Click += new EventHandler(this.BtnClearHistoryClick);
            // 
            // statusGroupBox
            // 
            this.statusGroupBox.Controls.Add(this.statusTextLabel);
            this.statusGroupBox.Controls.Add(this.statusLabel);
            resources.ApplyResources(this.statusGroupBox, "statusGroupBox");
            this.statusGroupBox.Name = "statusGroupBox";
            this.statusGroupBox.TabStop = false;
            // 
            // statusTextLabel
            // 
            resources.ApplyResources(this.statusTextLabel, "statusTextLabel");
            this.statusTextLabel.Name = "statusTextLabel";
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Name = "statusLabel";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.accountTabPage);
            this.tabControl1.Controls.Add(this.privacyTabPage);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // accountTabPage
            // 
            this.accountTabPage.Controls.Add(this._skypeDiscontinuedLink);
            this.accountTabPage.Controls.Add(this.accountGroupBox);
            this.accountTabPage.Controls.Add(this.statusGroupBox);
            resources.ApplyResources(this.accountTabPage, "accountTabPage");
            this.accountTabPage.Name = "accountTabPage";
            this.accountTabPage.UseVisualStyleBackColor = true;
            // 
            // _skypeDiscontinuedLink
            // 
            resources.ApplyResources(this._skypeDiscontinuedLink, "_skypeDiscontinuedLink");
            this._skypeDiscontinuedLink.Name = "_skypeDiscontinuedLink";
            this._skypeDiscontinuedLink.TabStop = true;
            this._skypeDiscontinuedLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.SkypeDiscontinuedLinkLinkClicked);
            // 
            // privacyTabPage
            // 
            this.privacyTabPage.Controls.Add(this.historyGroupBox);
            resources.ApplyResources(this.privacyTabPage, "privacyTabPage");
            this.privacyTabPage.Name = "privacyTabPage";
            this.privacyTabPage.UseVisualStyleBackColor = true;
            // 
            // SkypeSettings
            // 
            this.AcceptButton = this.loginButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SkypeSettings";
            this.ShowInTaskbar = false;
            this.FormClosed += new FormClosedEventHandler(this.SkypeSettingsFormClosed);
            this.Load += new EventHandler(this.SkypeSettingsLoad);
            this.accountGroupBox.ResumeLayout(false);
            this.accountGroupBox.PerformLayout();
            this.historyGroupBox.ResumeLayout(false);
            this.statusGroupBox.ResumeLayout(false);
            this.statusGroupBox.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.accountTabPage.ResumeLayout(false);
            this.privacyTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Holds Skype Settings Presenter's instance
        /// </summary>
        private readonly SkypeSettingsPresenter _presenter;
        private IContainer components;
        private Button closeButton;
        private GroupBox accountGroupBox;
        private Label pwdLabel;
        private Label userNameLabel;
        /// <summary>
        /// Masked through UseSystemPasswordChar; both credential boxes raise
        /// CredentialsTextChanged, which keeps the login button in step with their contents.
        /// </summary>
        private TextBox pwdTextBox;
        private TextBox uNameTextBox;
        private Button loginButton;
        private LinkLabel createAccountLinkLabel;
        private GroupBox historyGroupBox;
        private Label historyLabel;
        private Button btnClearHistory;
        private GroupBox statusGroupBox;
        private Label statusLabel;
        private Label statusTextLabel;
        private TabControl tabControl1;
        private TabPage accountTabPage;
        private TabPage privacyTabPage;
        private Button clearButton;
        private LinkLabel _skypeDiscontinuedLink;
    }
}
