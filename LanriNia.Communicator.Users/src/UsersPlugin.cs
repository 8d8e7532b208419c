namespace LanriNia.Communicator.Users
{
    using LanriNia.Communicator.Utilities;
    using LanriNia.Communicator.PluginBase;
    using VSCommunicatorLib;
    using LanriNia.Communicator.Users.Properties;

    public class UsersPlugin : PluginClass
    {
        UsersDocument _usersDocument = new UsersDocument();

        public UsersPlugin()
        {
            ID = "{3E2A7D26-9823-463a-AB28-227556E9C37D}";
            Name = UsersResources.PluginName;
            Description = UsersResources.PluginDescription;
            DefaultVisible = false;

            Commands.Add(new ScrollUserCommand());
            Commands.Add(new SelectUserCommand());
            // Commands and button types all share one document, so scroll status and selection
            // stay consistent across every button of this plug-in.
            foreach (PluginCommandClass<UsersDocument> command in Commands)
            {
                command.Plugin = this;
                command.Document = UsersDocument;
            }

            ButtonTypes.Add(new UserNameButtonType());
            ButtonTypes.Add(new UserPreviewButtonType());
            ButtonTypes.Add(new CurrentUserNameButtonType());
            ButtonTypes.Add(new CurrentUserPreviewButtonType());
            ButtonTypes.Add(new UserPreviewScrollStatusButtonType());
            ButtonTypes.Add(new UserSelectedButtonType());
            // The cast requires every button type added above to derive from PluginButtonTypeClass
            // of UsersDocument; any other type would throw here.
            foreach (PluginButtonTypeClass<UsersDocument> buttonType in ButtonTypes)
            {
                buttonType.Plugin = this;
                buttonType.Document = UsersDocument;
            }
        }

        private UsersDocument UsersDocument
        {
            get
            {
                return _usersDocument;
            }
        }

        ///<summary>
        ///Notifies the plug-in of events.
        ///</summary>
        ///<param name="notifyID">Notification identifier.</param>
        ///<param name="extraInformation">Event specific information that needs to be conveyed with the notification.</param>
        public override void Notify(int notifyID, string extraInformation)
        {
            // Notification 26 triggers a refresh of every button type this plug-in owns; all other
            // notifications are ignored.
            if (notifyID == (int)NotifyConstants.UserChange)
            {
                UpdateButtons();
            }
        }

        ///<summary>
        ///Sets the display document.
        ///</summary>
        ///<param name="displayDocument">The display document</param>
        public override void SetDisplayDocument(DisplayDocument displayDocument)
        {
            // The base class keeps its own reference for UpdateButtons, and the document gets the
            // same one for the button types that read the application through it.
            base.SetDisplayDocument(displayDocument);
            _usersDocument.DisplayDocument = displayDocument;
        }

        ///<summary>
        ///Updates buttons.
        ///</summary>
        public void UpdateButtons()
        {
            // Requires SetDisplayDocument to have been called first, otherwise DisplayDocument is
            // not available here.
            ButtonTypeHandler buttonTypeHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;
            foreach (PluginButtonTypeClass<UsersDocument> buttonType in ButtonTypes)
            {
                buttonTypeHandler.UpdateButtonsByType(buttonType.ID);
            }
        }

        ///<summary>
        ///Called just prior to switching users on a communicator.
        ///</summary>
        public override void PrepareSwitchUser()
        { 
        }

        ///<summary>
        ///Sends plugin a notification that a user has logged in.
        ///</summary>
        ///<param name="userName">login name of user have logged in.</param>
        public override void UserLoggedIn(string userName)
        {
            // Only marks the document stale; the reset of scroll status and selection attributes
            // happens lazily on the next Initialize call from a button type.
            _usersDocument.IsInitialized = false;            
        }
    }
}
