/*
 * Command that asks the document to play all songs; unlike the list commands it is not marked
 * button-only and has no connected button type.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class MusicPlayerAddAllSongsCommand : PluginCommandClass<MusicPlayerDocument>
    {
        static public string CommandID
        {
            get { return "{29CA1074-D24A-4c5b-9E1D-5FA7059A79DE}"; }
        }

        public MusicPlayerAddAllSongsCommand()
            : base(
            CommandID,
            MusicPlayerResources.MusicPlayerAddAllSongsCommandName,
            MusicPlayerResources.MusicPlayerAddAllSongsCommandInfo,
            MusicPlayerResources.MusicPlayerCommandGroupName,
            MusicPlayerResources.MusicLibrarySubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            // The document decides what playing everything means for the playlist and the library.
            Document.PlayAll();
        }
    }
}
