/*
 * Two commands make an event or a picture current by passing the pressed button's ListIndex to the
 * document's SetCurrentEvent or SetCurrentPicture. Each one reads the pressed button from
 * Plugin.DisplayDocument when it executes. Neither constructor sets ConnectedButtonTypeIDs or
 * ButtonOnlyCommand, so both keep the base class's values for these.
 */
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Engine;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.Commands
{
    /// <summary>
    /// Makes the event on the pressed button current; ignored when no button was pressed.
    /// </summary>
    class SetActiveEvent : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{07DD5A7A-FEB1-4bbe-9499-FB30A7755939}";

        public SetActiveEvent() :
            base(CommandId, Resources.CommandSetActiveEventName, Resources.CommandSetActiveEventDescription, Resources.MainGroupName, Resources.SubEvents)
        {
        }

        public override void Execute(System.Collections.Generic.List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.PressedButton;
            if (button != null)
            {
                // The button type ID is not checked here, so the index is passed on for whichever
                // button was pressed.
                Document.SetCurrentEvent(button.ButtonType.ListIndex);
            }
        }
    }

    /// <summary>
    /// Makes the picture on the pressed button current; ListIndex is used as the picture's
    /// position.
    /// </summary>
    class SetActivePicture : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{8AC1E257-E624-4488-83B2-F13F928D108D}";

        public SetActivePicture() :
            base(CommandId, Resources.CommandSetActivePictureName, Resources.CommandSetActivePictureDescription, Resources.MainGroupName, Resources.SubPictures)
        {
        }

        public override void Execute(System.Collections.Generic.List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.PressedButton;
            // With no pressed button, the current picture stays as it was.
            if (button != null)
            {
                Document.SetCurrentPicture(button.ButtonType.ListIndex);
            }
        }
    }
}
