/*
 * Opens an attachment of the selected message. If the pressed display button is of the
 * attachment-list button type, that button's list index picks the attachment. Otherwise the
 * document's parameterless overload is called.
 */
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Email.Actions
{
    class SelectedMessageAttachmentListOpenSelectedAttachmentCommand : PluginCommandClass<EmailDocument>
    {
        public new const string CommandID = "{5364A89A-CCA7-4167-B1B3-B8FC43FD1091}";

        public SelectedMessageAttachmentListOpenSelectedAttachmentCommand()
            : base(CommandID, Resources.SelectedMessageAttachmentListOpenSelectedAttachmentCommandName, Resources.SelectedMessageAttachmentListOpenSelectedAttachmentCommandDescription, Resources.CommandGroupName, Resources.SelectedMessageCommandSubGroupName)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton displayButton = Plugin.DisplayDocument.PressedButton;
            // -1 marks "no index from the button" and selects the parameterless call below.
            int index = -1;
            if (displayButton != null)
            {
                // Only a button of this type supplies an index. Any other pressed button falls
                // through to the parameterless call.
                if (displayButton.ButtonType.ButtonTypeID == "{983B77FF-46B7-4840-B52F-4496C43B2D5B}")
                {
                    index = displayButton.ButtonType.ListIndex;
                }
            }
            // For example, pressing the third attachment-list button passes its list index.
            // Running the command from elsewhere leaves -1.
            if (index == -1)
            {
                Document.OpenSelectedMessageAttachment();
            }
            else
            {
                Document.OpenSelectedMessageAttachment(index);
            }
        }
    }
}
