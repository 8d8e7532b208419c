/*
 * Defines a command with no dialog that asks the document to finish its pending call when
 * executed; any properties passed in are ignored.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Commands
{
    internal class FinishPendingCallAction : PluginCommandClass<SkypeDocument>
    {
        public const string CommandID = "{D879F803-C70D-4835-A8F6-4BB4163A6632}";

        public FinishPendingCallAction()
            : base(CommandID,
                   Resources.FinishPendingCallActionName,
                   Resources.FinishPendingCallActionDescription,
                   Resources.MainGroupName,
                   Resources.SelectedContactCategory)
        {
            HasDialog = false;
        }

        public override void Execute(System.Collections.Generic.List<PluginBase.IProperty> properties)
        {
            // No state is checked here; whether a pending call exists is left to
            // FinishPendingCall.
            Document.FinishPendingCall();
        }
    }
}
