/*
 * Shows a Facebook OAuth login page in a fixed dialog and turns its result into a DialogResult.
 * The constructor builds a login URL that asks for a token, with a popup display and a scope taken
 * from ExtendedPermissions, then starts navigating to it. Each navigation is checked for the OAuth
 * callback. Success stores AccessToken and sets OK, an error stores Error and sets Abort, and
 * closing the form any other way leaves Cancel. Callers should read AccessToken or Error according
 * to DialogResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Glue.Properties;
using Facebook;

namespace LanriNia.Communicator.Facebook.Glue.Forms
{
	internal sealed class FacebookWinformBrowser : Form
	{
		private FacebookClient _oauthClient;
		private IContainer components;
		private WebBrowser wbFacebookLogin;

		[SuppressMessage("Potential issue", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
		internal FacebookWinformBrowser()
		{
			InitializeComponent();

			// Cancelling NewWindow keeps links that try to open a separate window from leaving
			// this dialog.
			wbFacebookLogin.NewWindow += CancelPopupWindow;

			_oauthClient = new FacebookClient { AppId = Settings.Default.FacebookAppId };


			var loginParameters = new Dictionary<string, object>
			                      	{
			                      		{"display", "popup"},
			                      		{"response_type", "token"},
			                      		{"redirect_uri", "https://www.facebook.com/connect/login_success.html"},
			                      	};

			//Setup extended permissions
			var sb = new StringBuilder();
			// Joins the permissions into one comma-separated scope, e.g. {"a","b"} gives "a," and
			// then "a,b" after the trailing comma is trimmed; an empty set gives an empty scope.
			foreach (var ext in ExtendedPermissions.Permissions)
			{
				sb.Append(ext);
				sb.Append(",");
			}
			loginParameters["scope"] = sb.ToString().TrimEnd(',');


			var loginUrl = _oauthClient.GetLoginUrl(loginParameters);

			wbFacebookLogin.ScriptErrorsSuppressed = true;
			wbFacebookLogin.Navigate(loginUrl);
		}

		public string AccessToken { get; set; }
		public string Error { get; set; }

		public string WindowTitle
		{
			[SuppressMessage("Microsoft.Contracts", "NonNullType")]
			get { return Text; }

			set
			{
				Text = value;
			}
		}

		private void CancelPopupWindow([SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")] object sender, [SuppressMessage("Potential issue", "CA2214:DoNotCallOverridableMethodsInConstructors")] CancelEventArgs e)
		{
			e.Cancel = true;
		}

		private void WbFacebookLoginNavigated(
			[SuppressMessage("Potential issue", "CA2214:DoNotCallOverridableMethodsInConstructors")] object sender,
	[SuppressMessage("MicrosoftContracts", "NonNullType")] WebBrowserNavigatedEventArgs e)
		{
		    FacebookOAuthResult result;
			// Ordinary pages do not parse as a callback and are ignored, so only the redirect back
			// to the success URL ends the login.
			if (_oauthClient.TryParseOAuthCallbackUrl(e.Url, out result))
			{
				// Setting DialogResult on a form shown with ShowDialog also closes it.
				if (result.IsSuccess)
				{
					AccessToken = result.AccessToken;
					DialogResult = DialogResult.OK;
				}
				else
				{
					Error = result.ErrorDescription;
					DialogResult = DialogResult.Abort;
				}
			}
		}

		private void FacebookWinformBrowserFormClosed(object sender, [SuppressMessage("Potential issue", "CA2214:DoNotCallOverridableMethodsInConstructors")] FormClosedEventArgs e)
		{
			// Any result other than OK or Abort becomes Cancel, so callers can tell a dismissed
			// dialog from a failed login.
			if (DialogResult != DialogResult.OK && DialogResult != DialogResult.Abort)
			{
				DialogResult = DialogResult.Cancel;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(FacebookWinformBrowser));
			wbFacebookLogin = new WebBrowser();
			SuspendLayout();
			// 
			// wbFacebookLogin
			// 
			resources.ApplyResources(wbFacebookLogin, "wbFacebookLogin");
			wbFacebookLogin.MinimumSize = new System.Drawing.Size(20, 20);
			wbFacebookLogin.Name = "wbFacebookLogin";
			wbFacebookLogin.Navigated += WbFacebookLoginNavigated;
			// 
			// FacebookWinformBrowser
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(wbFacebookLogin);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			IsMdiContainer = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FacebookWinformBrowser";
			FormClosed += FacebookWinformBrowserFormClosed;
			ResumeLayout(false);
		}
	}
}
