/*
 * Button-only command that makes the album at the pressed button's list index the current album in
 * FacebookDocument.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.Commands
{
    class SetActiveAlbum : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{1B4F2AA3-3ABA-47d0-BDE0-5A7707455006}";

        public SetActiveAlbum() :
            base(CommandId, Resources.CommandSetActiveAlbumName, Resources.CommandSetActiveAlbumDescription, Resources.MainGroupName, Resources.SubPictures)
        {
            // Only this one button type is connected. Execute does not recheck the type ID and
            // uses whatever button PressedButton returns.
            ConnectedButtonTypeIDs = new List<string>() { "{6D4E38AA-D7FC-4a36-A1C0-9A0C3113E00B}" };

            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.PressedButton;
            // When no button is pressed, Execute does nothing.
            if (button != null)
            {
                Document.SetCurrentAlbum(button.ButtonType.ListIndex);
            }
        }
    }
}
