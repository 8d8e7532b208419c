/*
 * Implements IFacebookBrowser with members that do nothing. Each action method is empty, Active
 * and UserTest report false, and GetHighlightedUid returns null, so callers can run without a real
 * browser.
 */
using System.Drawing;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Engine
{
	public class DummyBrowserManager : IFacebookBrowser
	{
		#region Public methods
		public void Initialize(IFacebookDocument document)
		{}

		public void Start(Rectangle bound, bool placeOnButton, string currentUserId)
		{}

		public void Stop()
		{}

		public bool Active()
		{ return false; }

		public void ClickLoginButton()
		{}

		public void ClickKeepMeLoggedInCheckbox()
		{}
		
		public void ConfirmOrIgnoreHighlightedRequest(bool confirm)
		{}
		
		public void ChooseForm(string elementName)
		{}

		public string GetHighlightedUid()
		{ return null; }

		public void SelectRequest()
		{}
		
		public void ToggleFriend(bool remove)
		{}

		public void SetUrl(UrlType type, string extraData)
		{}

		public void StartResizeTimer()
		{}

		/// <summary>
		/// C# requires out parameters to be assigned before returning, so all three are set to
		/// null, and false tells the caller that setup did not happen.
		/// </summary>
		public bool UserSetup(out string name, out string id, out string accessToken)
		{
			name = null;
			id = null;
			accessToken = null;
			return false;
		}

		public bool UserTest(string accessToken)
		{ return false; }
		#endregion
	}
}
