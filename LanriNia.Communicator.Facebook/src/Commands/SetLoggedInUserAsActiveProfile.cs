/*
 * Two commands that share one name and description resource and both make the logged-in user the
 * current user through FacebookDocument.SetCurrentUserToLoggedInUserAndRefresh.
 * SetLoggedInUserAsActiveUser is button-only and connected to five user-list button types, while
 * SetLoggedInUserAsActiveProfile sets neither. Neither command reads the pressed button.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.Commands
{
    class SetLoggedInUserAsActiveUser : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{3904BD1C-1A56-469f-8289-D31F6D421400}";

        public SetLoggedInUserAsActiveUser() :
            base(CommandId, Resources.CommandSetLoggedInUserAsActiveProfileName, Resources.CommandSetLoggedInUserAsActiveProfileDescription, Resources.MainGroupName, Resources.SubFriends)
        {
            // These five IDs are a subset of SetActiveUser's connected list. Execute does not
            // check which of them was pressed.
            ConnectedButtonTypeIDs = new List<string>() { "{4CB001E9-5B85-44a0-88EA-C77EF71ACCC6}", "{82E5DF25-C29D-475b-905B-674E2316B6B3}",
                                                          "{5CB79337-E5F3-4fd1-A6F2-F86A09378581}", 
                                                          "{A9C348D0-2848-4c50-8DF2-A4619810C985}", 
                                                          "{00492911-A0C4-405d-97DC-CFB5F199FECE}"};

            ButtonOnlyCommand = true;
        }

        public override void Execute(System.Collections.Generic.List<IProperty> properties)
        {
            Document.SetCurrentUserToLoggedInUserAndRefresh();
        }
    }

    /// <summary>
    /// This class has the same name as the file, while the class above has a different name and its
    /// own command ID. Both are registered under the Friends subgroup resource.
    /// </summary>
    class SetLoggedInUserAsActiveProfile : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{3EF9A7AB-3F70-4652-97E0-0B10D8CB436F}";

        public SetLoggedInUserAsActiveProfile() :
            base(CommandId, Resources.CommandSetLoggedInUserAsActiveProfileName, Resources.CommandSetLoggedInUserAsActiveProfileDescription, Resources.MainGroupName, Resources.SubFriends)
        {
        }

        public override void Execute(System.Collections.Generic.List<IProperty> properties)
        {
            Document.SetCurrentUserToLoggedInUserAndRefresh();
        }
    }
}
