namespace LanriNia.Communicator.SkypePlugin.Commands
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.SkypePlugin.Forms;
    using LanriNia.Communicator.SkypePlugin.Properties;

    /// <summary>
    /// Exported so the host lists this command for buttons.
    /// </summary>
    [Export(typeof(IPluginCommand))]
    public class AddParticipantsAction : PluginCommandClass<SkypeDocument>
    {
        public static string CommandID
        {
            get { return "{B3EE77F3-68A1-444C-8672-350E486F9E05}"; }
        }

        #region Initialization
        public AddParticipantsAction()
            : base(CommandID,
                   Resources.AddParticipantsCommandName,
                   Resources.AddParticipantsCommandDescription,
                   Resources.MainGroupName,
                   Resources.ParticipantListSubGroup)
        {
        }
        #endregion

        #region Action
        /// <summary>
        /// Adds the chosen participants to the current conversation.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            var pressedButton = this.Plugin.DisplayDocument.PressedButton;
            // Runs only when fired from a button and a selection exists.
            if (pressedButton != null &&
                Document.SelectedParticipants != null)
            {
                Document.AddParticipantsToCurrentConversation();
                // Cleared after adding so the same contacts are not added again on the next press.
                Document.SelectedParticipants.Clear();
            }
        }
        #endregion
    }
}
