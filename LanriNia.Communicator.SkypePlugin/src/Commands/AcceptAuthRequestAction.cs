/*
 * Command that accepts the document's current authorization request. It opens no dialog and reads
 * no properties, so executing it only forwards to AcceptCurrentAuthRequest on the document.
 */
namespace LanriNia.Communicator.SkypePlugin.Commands
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using LanriNia.Communicator.PluginBase;
    using Properties;

    public class AcceptAuthRequestAction : PluginCommandClass<SkypeDocument>
    {
        public const string CommandID = "{A297F680-2A60-4C03-B8DA-B642F231589C}";

        public AcceptAuthRequestAction()
            : base(CommandID,
                   Resources.AcceptAuthRequestActionName,
                   Resources.AcceptAuthRequestActionDesription,
                   Resources.MainGroupName,
                   Resources.AuthorizationSubGroup)
        {
            // No dialog, so no properties are gathered for this command.
            this.HasDialog = false;
        }

        /// <summary>
        /// The properties list is ignored; which request is accepted is decided by the document.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            Document.AcceptCurrentAuthRequest();
        }

    }
}
