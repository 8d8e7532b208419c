/*
 * Command that clears the playlist by delegating to the document; its ID is private, so it is
 * referred to only inside this class.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class MusicPlayerEmptyPlayListCommand : PluginCommandClass<MusicPlayerDocument>
    {
        /// <summary>
        /// Fixed identifier passed to the base class to register the command.
        /// </summary>
        static string CommandID
        {
            get { return "{429D9CA4-5BA9-422e-B72E-9CFE79C21DE7}"; }
        }

        public MusicPlayerEmptyPlayListCommand()
            : base(
            CommandID,
            MusicPlayerResources.MusicPlayerEmptyPlayListCommandName,
            MusicPlayerResources.MusicPlayerEmptyPlayListCommandInfo,
            MusicPlayerResources.MusicPlayerCommandGroupName,
            MusicPlayerResources.PlayListSubGroup)
        {
             
        }

        /// <summary>
        /// Runs when the host triggers the command; the properties are not used.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            Document.EmptyPlayList();
        }
    }
}
