using VSCommunicatorLib;
using Xunit;

namespace Tests.Facebook
{
    public class FacebookLoginTests
    {
        private const string BrowserId = "{9D8D4AA6-C64B-456c-903E-9E4FC0B76003}";
        private const string LoggedInAsId = "{EB34F820-C906-41b9-A107-FB616413A7F9}";
        private const string KeepMeLoggedInId = "{7A06712E-2C0B-479D-97CD-1A224433A6B1}";
        private const string LoginId = "{2A80E56F-1629-4BF6-916E-67C8802E4446}";

        // The page's browser button opens the browser page; "Keep me logged in" and "Log in" act on the
        // page it holds. No page is served here, so nothing is clicked and nobody is signed in.
        [Fact]
        public void LogInOnTheBrowserPageSignsNobodyIn()
        {
            var host = new PluginHost("Login");
            host.Document.RunView = true;
            host.AddButton(BrowserId);
            DisplayButton loggedInAs = host.AddButton(LoggedInAsId);
            DisplayButton logIn = host.AddButton(string.Empty);
            host.ShowPage();

            host.Press(logIn, KeepMeLoggedInId, LoginId);
            host.Draw(loggedInAs);

            Assert.Equal(string.Empty, loggedInAs.TextObject.Text);
            Assert.Empty(host.Dialogs);
        }
    }
}
