/*
 * Starts playback of the sound files held by the active message window; Execute ignores the
 * properties it receives. The constructor also sets Level to 1.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MessageWindow.Properties;

namespace LanriNia.Communicator.MessageWindow
{
    internal class PlaySoundFilesCommand
        : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID =
            @"{4A28F13D-85E4-45b4-824D-0C927971ED1D}";


		public PlaySoundFilesCommand()
			: base(CommandID, MessageWindowResource.PlaySoundFilesCommandName,
						     MessageWindowResource.PlaySoundFileCommandDescription, MessageWindowResource.MessageWindowGroupName, MessageWindowResource.GeneralSubGroup)
		{
            Level = 1;
		}


		public override void Execute(List<IProperty> properties)
		{
			Document.ActiveMessageWindow.PlaySoundFiles();
		}
    }
}
