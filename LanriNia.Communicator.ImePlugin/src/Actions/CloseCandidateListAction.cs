/*
 * Plugin command that closes the candidate list by sending one keystroke to the display document,
 * choosing the key from the IME handler's input language. Nothing is sent unless a composition is
 * active, and the property list is ignored.
 */
namespace LanriNia.Communicator.ImePlugin.Actions
{
    using System.Collections.Generic;
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.PluginUtilities;

    /// <summary>
    /// Plugin command to close candidate list
    /// Command ID : {246E75FC-1FD9-43f1-A510-FF84084A9056}
    /// </summary>
    internal class CloseCandidateListAction : PluginCommandClass<ImePlugin>
    {
        /// <summary>
        /// Fixed GUID string that identifies this command; it is passed to the base constructor.
        /// </summary>
        public static string CommandID
        {
            get { return "{246E75FC-1FD9-43f1-A510-FF84084A9056}"; }
        }

        /// <summary>
        /// Public constructor
        /// </summary>
        public CloseCandidateListAction()
            : base(
                CommandID,
                Properties.Resources.CloseCandidateListActionName,
                Properties.Resources.CloseCandidateListActionDescription,
                Properties.Resources.ImePluginName,
                Properties.Resources.CandidateListSubGroup)
        {
        }

        /// <summary>
        /// The Command
        /// </summary>
        /// <param name="properties">Not Used</param>
        public override void Execute(List<IProperty> properties)
        {
            if (Document.ImeHandler.IsInComposition())
            {
                // Input language 0 gets Backspace and every other value gets Escape;
                // ScrollCandidateListAction likewise treats 0 as the Japanese case.
                if (Document.ImeHandler.GetInputLanguage() == 0)
                {
                    TextSender.Send("{BACKSPACE}", Document.DisplayDocument, false);
                }
                else
                {
                    TextSender.Send("{ESC}", Document.DisplayDocument, false);
                }
            }
        }
    }
}
