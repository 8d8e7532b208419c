/*
 * Empties the email document's deleted items when run. It takes no properties, has no dialog, and
 * passes the work straight to the document, which does the actual clearing.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Microsoft.Win32;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Forms;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Email.Actions
{
    internal class ClearDeletedMessagesCommand : PluginCommandClass<EmailDocument>
    {
        public const string CommandID = "{E783284E-450B-4321-BAB3-D86BA2A3CC31}";

        public ClearDeletedMessagesCommand() : base(ClearDeletedMessagesCommand.CommandID, Resources.ClearDeletedMessagesCommandName, Resources.ClearDeletedMessagesCommandDescription, Resources.CommandGroupName, Resources.EmailFolderCommandSubGroupName)
        {
        }

        /// <summary>
        /// The properties list is ignored because the command has no settings to read.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            this.Document.ClearDeletedItems();
        }
    }
}
