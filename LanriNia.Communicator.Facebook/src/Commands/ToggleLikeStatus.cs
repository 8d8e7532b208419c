/*
 * Button-only command that toggles the like state of the item at the pressed button's list index.
 * It acts only when that button is of the one connected type.
 */
using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.Commands
{
    class ToggleLikeStatus : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{B6AC7CDB-77B2-4960-B219-B14D2C9A98F6}";

        public ToggleLikeStatus() :
                base(CommandId, Resources.CommandToggleLikeStatusName, Resources.CommandToggleLikeStatusDescription, Resources.MainGroupName, Resources.SubWall)
        {
            // This ID is the third one ScrollPostList registers for refresh, so the connected
            // button belongs to the post list.
            ConnectedButtonTypeIDs = new List<string>() { "{0F20ECD3-A7B1-44be-9DA8-0BB107F00F3A}" };

            ButtonOnlyCommand = true;
        }

        public override void Execute(System.Collections.Generic.List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.PressedButton;
            if (button != null)
            {
                string btnId = button.ButtonType.ButtonTypeID;
                if (ConnectedButtonTypeIDs.Contains(btnId))
                {
                    // Other button types and a null pressed button leave the like state untouched.
                    Document.ToggleLikeStatus(button.ButtonType.ListIndex);
                }
            }
        }
    }
}
