namespace LanriNia.Communicator.SkypePlugin.Commands
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.SkypePlugin.Commands;
    using Properties;

    /// <summary>
    /// Exported command that blocks the current contact request without a dialog.
    /// </summary>
    [Export(typeof(IPluginCommand))]
    public class BlockAuthRequestAction : PluginCommandClass<SkypeDocument>
    {
        public const string CommandID = "{774CF025-FD55-4C84-B970-99329282A520}";

        public BlockAuthRequestAction()
            : base(CommandID,
                   Resources.BlockAuthRequestActionName,
                   Resources.BlockAuthRequestActionDesription,
                   Resources.MainGroupName,
                   Resources.AuthorizationSubGroup)
        {
            this.HasDialog = false;
        }

        /// <summary>
        /// Acts on the document's current request; properties are ignored.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            Document.BlockCurrentAuthRequest();
        }

    }
}
