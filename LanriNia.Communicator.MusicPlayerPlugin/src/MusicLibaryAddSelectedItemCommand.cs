namespace LanriNia.Communicator.MusicPlayerPlugin {
    using System.Collections.Generic;
    using Properties;
    using PluginBase;

    internal class MusicLibaryAddSelectedItemCommand :
        PluginCommandClass<MusicPlayerDocument> {
        /// <summary>
        /// The command is registered under its fixed CommandID in the music-library subgroup.
        /// </summary>
        public MusicLibaryAddSelectedItemCommand()
            : base(CommandID, MusicPlayerResources.MusicPlayerAddSelectedItemCommandName
                   , MusicPlayerResources.MusicPlayerAddSelectedItemCommandInfo,
                   MusicPlayerResources.MusicPlayerCommandGroupName,
                   MusicPlayerResources.MusicLibrarySubGroup) {
        }

        public static string CommandID {
            // Fixed identifier for this command; changing it breaks existing bindings to it.
            get { return "{6E8B67DC-0E2B-4cf3-8233-A05EF9FEAD04}"; }
        }

        /// <summary>
        /// When implemented by a derived class,
        /// Defines the behaviour of the command.
        /// When the command is executed.
        /// </summary>
        /// <param name="properties">The properties.</param>
        public override void Execute(List<IProperty> properties) {
            Document.AddSelectedItemToPlayList();
        }
    }
}
