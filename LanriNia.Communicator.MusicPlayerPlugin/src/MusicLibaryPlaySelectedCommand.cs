/*
 * Command that plays whatever is currently selected in the music library list; it is button-only
 * and passes the work straight to the document.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class MusicLibaryPlaySelectedCommand : PluginCommandClass<MusicPlayerDocument>
    {
        static public string CommandID
        {
            get { return "{402F9E6F-2FF5-431b-970E-1EA36D9D9094}"; }
        }

        public MusicLibaryPlaySelectedCommand()
            : base(
            CommandID,
            MusicPlayerResources.MusicPlayerPlaySelectedCommandName,
            MusicPlayerResources.MusicPlayerPlaySelectedCommandInfo,
            MusicPlayerResources.MusicPlayerCommandGroupName,
            MusicPlayerResources.MusicLibrarySubGroup)
        {
            // Marks the command as usable only from a button.
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // The selection is the one recorded by the select-item or click-to-play commands.
            Document.PlaySelectedItem();
        }
    }
}
