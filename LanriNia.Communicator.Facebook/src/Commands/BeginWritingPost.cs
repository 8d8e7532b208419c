using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.Commands
{
    /// <summary>
    /// Begins an optional post to the wall if this has not been specified in the settings.
    /// </summary>
    internal class BeginWritingPost : PluginCommandClass<FacebookDocument>
    {
        /// <summary>
        /// ID of command type.
        /// </summary>
        public const string CommandId = "{C1424473-71EB-41b0-BBA9-D3539C2539F7}";

        /// <summary>
        /// Initializes a new instance of the BeginWritingPost class.
        /// </summary>
        public BeginWritingPost()
            : base(CommandId, Resources.CommandBeginWritingPostName, Resources.CommandBeginWritingPostDescription, Resources.MainGroupName, Resources.SubWall)
        {
        }

        /// <summary>
        /// Called once when the command is invoked.
        /// </summary>
        /// <param name="properties">Properties</param>
        public override void Execute(List<IProperty> properties)
        {
            // Whether a post actually starts depends on FacebookDocument and its settings.
            Document.BeginWritingPost();
        }
    }
}
