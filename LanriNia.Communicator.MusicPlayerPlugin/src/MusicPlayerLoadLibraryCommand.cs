/*
 * Command that reloads the music library through the document, passing false as the reload flag;
 * it takes no input from buttons or properties.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class MusicPlayerLoadLibraryCommand : PluginCommandClass<MusicPlayerDocument>
    {
        static string CommandID
        {
            get { return "{3926EF75-CC40-4041-9B78-DD683DF25E8B}"; }
        }

        public MusicPlayerLoadLibraryCommand()
            : base(
            CommandID,
            MusicPlayerResources.MusicPlayerLoadLibraryCommandName,
            MusicPlayerResources.MusicPlayerLoadLibraryCommandInfo,
            MusicPlayerResources.MusicPlayerCommandGroupName,
            MusicPlayerResources.MusicLibrarySubGroup)
        {
        }

        /// <summary>
        /// The properties are ignored; every run reloads in the same way.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            //Reload music library
            Document.ReLoadMusicLibrary(false);
        }
    }
}
