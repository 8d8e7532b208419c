using System;
using System.Windows.Forms;

using LanriNia.Communicator.Facebook.Properties;

namespace LanriNia.Communicator.Facebook.Forms
{
    using System.IO;

    internal partial class Configure : Form
    {
        #region Private fields

        /// <summary>
        /// Reference to current document
        /// </summary>
        private readonly FacebookDocument _document;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="document">Reference to document</param>
        public Configure(FacebookDocument document)
        {
            // save reference
            _document = document;

            // initialize UI
            InitializeComponent();

            // initialize structures
            Init();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Initialize 
        /// </summary>
        private void Init()
        {
            // check if there is login information
            if (string.IsNullOrEmpty(Settings.Default.accessToken))
            {
                // no login information => user must login the first time
                loggedInLabel.Text = Resources.NoAccountInfoLabel;
                // Test and logout both need a stored token, so with no token they are hidden and
                // only setup is offered.
                testButton.Visible = false;
                removingGroupBox.Visible = false;
            }
            else
            {
                // login information exists
                loggedInLabel.Text = string.Format(Resources.AccountInfoFromatingLabel, Settings.Default.currentFacebookUserName);
                testButton.Visible = true;
                removingGroupBox.Visible = true;
            }
        }

        /// <summary>
        /// Log out
        /// </summary>
        private void Logout()
        {
            // delete cache data
            var cacheFile = Path.Combine(Settings.Default.DirectoryPath, string.Format(@"cache\data\cache{0}.dat", Settings.Default.currentFacebookUserID));

            // cleanup document
            _document.FacebookUserLogout();

            // delete cache file
            try
            {
                // The path was built before the user ID is cleared below. Failures are only
                // logged, so logout still goes on to clear the settings.
                File.Delete(cacheFile);
            }
            catch (Exception exc)
            {
                // file could not be deleted
                FbLogger.Error("Exception when deleting cache", exc);
            }
            
            // delete pictures
            var helpDataDirectory = Path.Combine(Settings.Default.DirectoryPath, @"cache\pictures\");
            // The outer try covers Directory.GetFiles failing, for example when the folder is
            // missing. The inner try lets one undeletable file not stop the rest. Both are only
            // logged.
            try
            {
                foreach (var filePath in Directory.GetFiles(helpDataDirectory))
                {
                    try
                    {
                        File.Delete(filePath);
                    }
                    catch (Exception exc)
                    {
                        FbLogger.Error("Exception when deleting pictures", exc);
                    }
                }
            }
            catch (Exception exc)
            {
                FbLogger.Error("Exception when deleting pictures", exc);
            }
            
            // delete settings
            Settings.Default.currentFacebookUserName = string.Empty;
            // Clear this only after the cache path above is built. Clearing it first would make
            // the path point at "cache.dat" instead of this user's file.
            Settings.Default.currentFacebookUserID = string.Empty;
            Settings.Default.accessToken = string.Empty;
            // Persist the empty values before Init, which reads them to hide test and logout.
            Settings.Default.Save();

            FbLogger.Info("Deleted login info and cached data");
            
            // re-init
            Init();
        }

        /// <summary>
        /// Login
        /// </summary>
        /// <param name="username">Username</param>
        private void Login(string username, string userId, string accessToken)
        {
            // fill current user settings
            Settings.Default.currentFacebookUserName = username;
            Settings.Default.currentFacebookUserID = userId;
            Settings.Default.accessToken = accessToken;
            // Save before Init and the document login, so the label shows the new user name and
            // the stored token is in place.
            Settings.Default.Save();

            // recall this method
            Init();

            // login
            _document.FacebookUserLogin(true);
        }

        #endregion

        #region UI events

        /// <summary>
        /// "Close" button was pressed
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Event argument</param>
        private void CloseButtonClick(object sender, EventArgs e)
        {
            // cluse a dialog
            Close();
        }

        /// <summary>
        /// "Setup" button was pressed
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Event argument</param>
        private void SetupClick(object sender, EventArgs e)
        {
            // disable dialog
            this.Enabled = false;

            // get current user
            string currentUser;
            string currentUserId;
            string currentAccessToken;
            // The dialog stays disabled while this call runs, so its buttons take no input. A true
            // result with a null user changes nothing and shows no message.
            bool okResult = _document.Browser.UserSetup(out currentUser, out currentUserId, out currentAccessToken);

            // enable dialog
            this.Enabled = true;

            // process result
            if (okResult)
            {
                // check current user
                if (currentUser != null)
                {
                    // user is loggged in
                    Login(currentUser, currentUserId, currentAccessToken);
                }
            }
            else
            {
                // something gone wrong
                MessageBox.Show(Resources.SettingsLoginFailure);
            }
        }

        /// <summary>
        /// "Logout" button was pressed
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Event argument</param>
        private void LogoutButtonClick(object sender, EventArgs e)
        {
            // logout user and delete cached data
            Logout();
        }

        /// <summary>
        /// "Test" button was pressed
        /// </summary>
        /// <param name="sender">Button object</param>
        /// <param name="e">Event argument</param>
        private void TestButtonClick(object sender, EventArgs e)
        {
            // A missing token makes this a no-op; the button is also hidden then.
            if (!string.IsNullOrEmpty(Settings.Default.accessToken))
            {
                // disable dialog
                this.Enabled = false;

                // login user
                _document.FacebookUserLogin(false);

                // test
                var result = _document.Browser.UserTest(Settings.Default.accessToken);
                if (result)
                {
                    // successful test
                    MessageBox.Show(Resources.SettingsTestSuccess, Resources.FacebookPluginName);
                }
                else
                {
                    // failture, logout
                    MessageBox.Show(Resources.SettingsTestFailure, Resources.FacebookPluginName);
                    // A failed test wipes the login and cached data, and Init then hides test and
                    // logout.
                    Logout();
                }

                // enable dialog
                this.Enabled = true;
            }
        }

        #endregion
    }
}
