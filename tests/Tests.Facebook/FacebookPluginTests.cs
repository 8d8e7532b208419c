using VSCommunicatorLib;
using Xunit;

namespace Tests.Facebook
{
    public class FacebookPluginTests
    {
        private const string LoggedInAsId = "{EB34F820-C906-41b9-A107-FB616413A7F9}";
        private const string AddOrRemoveFriendId = "{E2A20787-5093-4483-89C6-FE5E66699182}";
        private const string UpdateStatusId = "{833F2F58-6609-4eaa-8457-3BD647D92D0F}";
        private const string NumberOfNotificationsId = "{7575942C-9EB0-416c-9E46-8351C19855AF}";

        [Fact]
        public void WithNobodySignedInThePageOffersNoAccountOrFriendActions()
        {
            var host = new PluginHost("Facebook");
            host.Document.RunView = true;
            DisplayButton loggedInAs = host.AddButton(LoggedInAsId);
            DisplayButton addOrRemoveFriend = host.AddButton(AddOrRemoveFriendId);
            DisplayButton updateStatus = host.AddButton(UpdateStatusId);
            DisplayButton notifications = host.AddButton(NumberOfNotificationsId);

            host.ShowPage();

            Assert.Equal(string.Empty, loggedInAs.TextObject.Text);
            Assert.False(addOrRemoveFriend.Visible);
            Assert.False(updateStatus.Visible);
            Assert.Equal("Notifications", notifications.TextObject.Text);
            Assert.Empty(host.Dialogs);
        }
    }
}
