/*
 * Holds a fixed list of Facebook permission names and exposes it through one read-only property.
 * The list is built once when the class is first used.
 */
namespace LanriNia.Communicator.Facebook.Glue
{
    public static class ExtendedPermissions
    {
        #region Public Properties

        public static string[] Permissions
        {
            get
            {
                // Returns the one static array itself rather than a copy, so every caller gets the
                // same instance.
                return PermissionsList;
            }
        }

        #endregion
        
        #region Private Static Fields

        /// <summary>
        /// Holds 26 names in declaration order. The trailing comma after the last entry is valid in
        /// a C# array initializer.
        /// </summary>
        private static readonly string[] PermissionsList = new[] {
            "publish_stream",
            "rsvp_event",
            "sms",
            "user_about_me",
            "user_birthday",
            "user_education_history",
            "user_events",
            "user_friends",
            "user_groups",
            "user_hometown",
            "user_likes",
            "user_photos",
            "user_relationships",
            "user_relationship_details",
            "user_religion_politics",
            "user_status",
            "user_videos",
            "user_website",
            "user_work_history",
            "email",
            "read_friendlists",
            "read_insights",
            "read_requests",
            "read_stream",
            "ads_management",
            "manage_pages",
        };
        #endregion Private Static Fields
    }
}
