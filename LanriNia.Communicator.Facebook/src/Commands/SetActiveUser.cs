/*
 * Button-only command that sets the current user from a pressed button. If the button's type is in
 * the connected list, FacebookDocument.SetCurrentUser receives the type ID and the list index. Any
 * other button type, or no pressed button, leaves the current user unchanged.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.Commands
{
    class SetActiveUser : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{C220B0AB-9E95-4e79-8D2D-E91036D87AB7}";

        public SetActiveUser() :
            base(CommandId, Resources.CommandSetActiveUserName, Resources.CommandSetActiveUserDescription, Resources.MainGroupName, Resources.SubFriends)
        {
            // The list gathers user buttons from several views, including the first two refresh
            // IDs of ScrollFriendsList, ScrollFriendsSearch, ScrollSearchUsers, ScrollEventMembers
            // and ScrollPostList, plus other IDs. A new user button type must have its ID added
            // here, or Execute will ignore presses on it.
            ConnectedButtonTypeIDs = new List<string>() { "{4CB001E9-5B85-44a0-88EA-C77EF71ACCC6}", "{82E5DF25-C29D-475b-905B-674E2316B6B3}",
                                                          "{831958F5-1B73-437D-B85F-AF43B458B056}", 
                                                          "{5CB79337-E5F3-4fd1-A6F2-F86A09378581}", 
                                                          "{36296FD8-C9B5-4ca5-B279-522964E6B540}", 
                                                          "{1BD5ACD3-D83C-46EE-B06C-7BBB87B973AC}",
                                                          "{C7505826-A40F-49df-A2CB-2DA077D38708}", 
                                                          "{83D8D0E2-9812-4c94-B546-DEE6D6FE50CA}",
                                                          "{00D57F04-B37C-4D28-9FC7-D8147C91F246}",
                                                          "{8DC45DEE-4D78-45a5-AC63-55A37FE467B5}", 
                                                          "{1CEB3618-0306-4608-928C-88554AA3268C}",
                                                          "{A0BA4872-0288-4CA1-8D15-B0C750E485D7}",
                                                          "{A9C348D0-2848-4c50-8DF2-A4619810C985}", 
                                                          "{00492911-A0C4-405d-97DC-CFB5F199FECE}",
                                                          "{81CE9D3C-B573-4446-A673-7D46869FB4F8}",
                                                          "{3D910234-8D77-4409-9897-98DBAED9ECA6}", 
                                                          "{BCADC61D-4611-4957-AC39-F4594DFBFE7E}"};

            ButtonOnlyCommand = true;
        }

        public override void Execute(System.Collections.Generic.List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.PressedButton;
            // A null PressedButton leaves nothing to act on, so the command returns without doing
            // anything.
            if (button != null)
            {
                string btnId = button.ButtonType.ButtonTypeID;
                // The same list both connects the command to buttons and filters presses here, so
                // the two always agree.
                if (ConnectedButtonTypeIDs.Contains(btnId))
                {
                    Document.SetCurrentUser(button.ButtonType.ButtonTypeID, button.ButtonType.ListIndex);
                }
            }
        }
    }
}
