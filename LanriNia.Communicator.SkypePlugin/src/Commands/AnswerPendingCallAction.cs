/*
 * Command that answers the document's pending incoming call. It opens no dialog and ignores its
 * properties, so executing it only forwards to AnswerPendingCall on the document.
 */
namespace LanriNia.Communicator.SkypePlugin.Commands
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.SkypePlugin.Properties;

    internal class AnswerPendingCallAction : PluginCommandClass<SkypeDocument>
    {
        public const string CommandID = "{71FBC373-7AE5-4A79-A132-9305CFA45F3D}";

        public AnswerPendingCallAction()
            : base(CommandID,
                   Resources.AnswerPendingCallActionName,
                   Resources.AnswerPendingCallActionDescription,
                   Resources.MainGroupName,
                   Resources.IncomingCallPopup)
        {
            // No dialog, so this command has no settings.
            this.HasDialog = false;
        }

        /// <summary>
        /// Which call counts as pending is left to the document.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            this.Document.AnswerPendingCall();
        }
    }
}
