/*
 * Command that places a call through the document. It opens no dialog and ignores its properties,
 * so Execute only forwards to PlaceCall, grouped under the selected-contact category.
 */
namespace LanriNia.Communicator.SkypePlugin.Commands
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using LanriNia.Communicator.SkypePlugin;
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.SkypePlugin.Commands;
    using Properties;

    internal class CallAction : PluginCommandClass<SkypeDocument>
    {
        public const string CommandID = "{EAFF070F-109D-45E0-A743-EF9E8D64C402}";

        public CallAction()
            : base(CommandID,
                   Resources.CallActionName,
                   Resources.CallActionDescription,
                   Resources.MainGroupName,
                   Resources.SelectedContactCategory)
        {
            // No dialog, so there is nothing to configure.
            this.HasDialog = false;
        }

        /// <summary>
        /// Who is called is left to the document; the properties list is not read.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            this.Document.PlaceCall();
        }
    }
}
