/*
 * Supplies the values a scroll status button needs for the profile list: the list button type it
 * tracks, the current scroll level and the total profile count. Each value is read from the shared
 * ProfileListHandler when asked for, so nothing is stored here and the status follows paging.
 */
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Profiles
{
    public class ProfileListScrollStatusButtonType : ScrollStatusButtonTypeClass<CoreSettingsDocument>
    {
        public static string ButtonTypeID => @"{74EF33E1-124E-4a63-8B17-12492EF7B2AA}";

        public ProfileListScrollStatusButtonType() : base(ButtonTypeID, Resources.EyeTrackingProfileListScrollStatusButtonTypeName, Resources.EyeTrackingProfileListScrollStatusButtonTypeDescription, Resources.MainGroup, Resources.EyeTrackingProfilesSubGroup) { }

        protected override string GetScrollViewButtonID()
        {
            return ProfileListButtonType.ButtonTypeID;
        }

        protected override int GetScrollStatus()
        {
            return Document.ProfileHandler.ProfileListHandler.ScrollLevel;
        }

        protected override int GetTotalNumberOfElements()
        {
            return Document.ProfileHandler.ProfileListHandler.ListCount;
        }
    }
}
