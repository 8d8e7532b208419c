/*
 * Defines a command with no dialog, in the authorization group, that rejects the authorization
 * request the document currently holds; the property list is not used.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Commands
{
    public class RejectAuthRequestAction : PluginCommandClass<SkypeDocument>
    {
        public const string CommandID = "{5259989B-5E42-4DAD-91B0-C227CB0AACAC}";

        public RejectAuthRequestAction()
            : base(CommandID,
                   Resources.RejectAuthRequestActionName,
                   Resources.RejectAuthRequestActionDesription,
                   Resources.MainGroupName,
                   Resources.AuthorizationSubGroup)
        {
            HasDialog = false;
        }

        public override void Execute(System.Collections.Generic.List<PluginBase.IProperty> properties)
        {
            // Which request counts as current, and what happens when none is pending, is decided
            // by RejectCurrentAuthRequest.
            Document.RejectCurrentAuthRequest();
        }
    }
}
