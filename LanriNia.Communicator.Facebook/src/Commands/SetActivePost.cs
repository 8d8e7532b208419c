/*
 * Button-only command that asks FacebookDocument to make the post at the pressed button's list
 * index current. It does this only when the button's type is one of four connected post button
 * types.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.Commands
{
    class SetActivePost : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{07B0CC18-E3B0-41fc-8799-B27DC11335A8}";

        public SetActivePost() :
                base(CommandId, Resources.CommandSetActivePostName, Resources.CommandSetActivePostDescription, Resources.MainGroupName, Resources.SubWall)
        {
            // Three of these IDs are the first, fourth and fifth refresh IDs registered by
            // ScrollPostList.
            ConnectedButtonTypeIDs = new List<string>() { "{A9C348D0-2848-4c50-8DF2-A4619810C985}", 
                                                          "{AB31A2CB-F6E2-4405-9289-E42402AC2A2C}", 
                                                          "{86882FA2-3264-43E1-AB17-2F1C72B4143E}",
                                                          "{D9757A45-1503-4102-92DE-BC58886140E3}"};

            ButtonOnlyCommand = true;
        }

        public override void Execute(System.Collections.Generic.List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.PressedButton;
            if (button != null)
            {
                string btnId = button.ButtonType.ButtonTypeID;
                // Buttons of other types are ignored, so pressing them never changes the current
                // post.
                if (ConnectedButtonTypeIDs.Contains(btnId))
                {
                    Document.SetCurrentPost(button.ButtonType.ButtonTypeID, button.ButtonType.ListIndex);
                }
            }
        }
    }
}
