/*
 * A button-only command that selects a message by the list position of the button that was
 * pressed. It acts only when the pressed button's type is one of six connected type identifiers.
 * The button type's list index is passed to the text message handler's SelectMessage. The command
 * has no dialog and ignores its properties.
 */
using System;
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;

using VSCommunicatorLib;


using LanriNia.Communicator.GSMPlugin.Properties;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    class SelectMessageCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{735330AF-C959-485d-8014-EF694A39579B}";

        public SelectMessageCommand()
            : base(CommandID, Resources.SelectMessageCommandName, Resources.SelectMessageCommandDescription, Resources.MainGroupName, Resources.EmailFolderCommandSubGroupName)
        {
            // Button types this command is tied to; Execute checks membership in this list, so a
            // press on any other button type does nothing.
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add("{EB261239-AA29-4656-AEE8-44608AA25B3E}");
            ConnectedButtonTypeIDs.Add("{B7095808-99EF-47d6-BE56-18474CFA1FD0}");
            ConnectedButtonTypeIDs.Add("{18C055B9-27E2-4815-9004-E449805E626D}");
            ConnectedButtonTypeIDs.Add("{B15F0EFF-EFFC-4535-B6CC-7B57BAB80400}");
            ConnectedButtonTypeIDs.Add("{9DEAB88D-515B-4e58-8410-AD65F69FF4E3}");
            ConnectedButtonTypeIDs.Add("{9665E047-CA1A-4edd-907D-9C6DECA8B8DF}");

            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            DisplayButton currentButton = Plugin.DisplayDocument.PressedButton;

            // A null pressed button or an unlisted button type makes Execute return without
            // selecting anything.
            if ((currentButton != null) && (ConnectedButtonTypeIDs.Contains(currentButton.ButtonType.ButtonTypeID)))
            {
                // The button type's list index is used directly as the message position to select.
                int index = currentButton.ButtonType.ListIndex;
                
                Document.TextMessageHandler.SelectMessage(index);
            }
        }
    }
}
