namespace LanriNia.Communicator.Users
{
    using LanriNia.Communicator.Utilities;
    using VSCommunicatorLib;
    using LanriNia.Communicator.PluginUtilities.Displays;
    using LanriNia.Communicator.Users.Properties;

    /// <summary>
    /// Defines the live user preview list scroll status button type.
    /// </summary>
    internal class UserPreviewScrollStatusButtonType : ScrollStatusButtonTypeClass<UsersDocument>
    {
        /// <summary>
        /// Returns the button type identifier,
        /// registered with vscPluginUtility,
        /// the communicator utility plug-in.
        /// </summary>
        private static string ButtonTypeID
        {
            get
            {
                // This identifier must stay fixed, since layouts refer to the button type by it.
                return "{F80721A5-D39D-4011-AE9D-472145299C0A}";
            }
        }

        public UserPreviewScrollStatusButtonType()
            : base(
                ButtonTypeID,
                UsersResources.UserPreviewScrollStatusButtonTypeName,
                UsersResources.UserPreviewScrollStatusButtonTypeDescription,
                UsersResources.SubSystem,
                UsersResources.UsersName)
        {
        }

        ///<summary>
        ///Returns the identifier of the user
        ///name button type.
        ///</summary>
        protected override string GetScrollViewButtonID()
        {
            // The scroll status reported here belongs to the list of user name buttons, so the
            // base class is pointed at that button type's identifier.
            return UserNameButtonType.ButtonTypeID;            
        }

        ///<summary>
        ///Returns the user name list scroll status.
        ///</summary>
        protected override int GetScrollStatus()
        {
            // Initialize always returns true in the shown code, so the -1 path is not reached
            // today; it remains as the value reported when the document cannot be prepared.
            if (!Document.Initialize())
            {
                return -1;
            }
            return Document.UserPreviewScrollStatus;
        }

        ///<summary>
        ///Returns the total number of user names in the
        ///live user preview list.
        ///</summary>
        protected override int GetTotalNumberOfElements()
        {
            if (Document.Initialize() == false)
            {
                return -1;
            }
            // The total comes from the application's user information collection, so it counts
            // every user on the device, not only those currently shown.
            return ((IUserInformationCollection)((IDisplayDocument)Document.DisplayDocument).Application.UserInformationCollection).Count;
        }
    }
}
