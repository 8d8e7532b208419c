/*
 * Saves an attachment of the selected message. When the pressed display button belongs to the
 * attachment-list button type, its list index chooses the attachment. Otherwise the document's
 * parameterless SaveSelectedAttachment is used.
 */
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Email.Actions
{
    class SelectedMessageAttachmentListSaveSelectedAttachmentCommand : PluginCommandClass<EmailDocument>
    {
        public new const string CommandID = "{2BF25D5F-4469-4a15-A59F-74C70D6F0D9A}";

        public SelectedMessageAttachmentListSaveSelectedAttachmentCommand()
            : base(CommandID, Resources.SelectedMessageAttachmentListSaveSelectedAttachmentCommandName, Resources.SelectedMessageAttachmentListSaveSelectedAttachmentCommandDescription, Resources.CommandGroupName, Resources.SelectedMessageCommandSubGroupName)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayButton displayButton = Plugin.DisplayDocument.PressedButton;
            // -1 means no index came from a button, and it selects the parameterless overload.
            int index = -1;
            if (displayButton != null)
            {
                // Only buttons with this type ID give an index. Other buttons, or no pressed
                // button, leave -1.
                if (displayButton.ButtonType.ButtonTypeID == "{983B77FF-46B7-4840-B52F-4496C43B2D5B}")
                {
                    index = displayButton.ButtonType.ListIndex;
                }
            }
            // For example, pressing a list button with index 2 saves that attachment. Running the
            // command any other way takes this branch.
            if (index == -1)
            {
                Document.SaveSelectedAttachment();
            }
            else
            {
                Document.SaveSelectedAttachment(index);
            }
        }
    }
}
