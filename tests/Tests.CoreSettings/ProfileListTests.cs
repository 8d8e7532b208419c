using LanriNia.Communicator.CoreSettings.EyeTracking.Profiles;
using VSCommunicatorLib;
using Xunit;

namespace Tests.CoreSettings
{
    public class ProfileListTests
    {
        // Three profiles in two list slots: on the second page the second slot is empty; pressing it
        // selects nothing, the first slot there selects the third profile.
        [Fact]
        public void AnEmptySlotOnALaterPageSelectsNothing()
        {
            var host = new PluginHost("Page 1");
            MyTobiiWrapper tracker = host.Document.Application.Tools.MyTobiiWrapper;
            foreach (string name in new[] { "Anna", "Ben", "Carl" }) tracker.CreateUserProfile(name);
            tracker.SetCurrentUserProfile("Ben");
            DisplayButton first = host.AddButton(ProfileListButtonType.ButtonTypeID, 0);
            DisplayButton second = host.AddButton(ProfileListButtonType.ButtonTypeID, 1);
            DisplayButton scroll = host.AddButton(ProfileListScrollButtonType.ButtonTypeID);
            host.ShowPage();

            host.Press(scroll, ProfileListScrollCommand.CommandID);
            host.Press(second, ProfileListSelectCommand.CommandID);
            Assert.Empty(host.Dialogs);
            Assert.Equal("Ben", tracker.GetCurrentUserProfile());

            host.Press(first, ProfileListSelectCommand.CommandID);
            Assert.Equal("Carl", tracker.GetCurrentUserProfile());
        }
    }
}
