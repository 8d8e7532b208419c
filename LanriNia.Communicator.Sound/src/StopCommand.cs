/*
 * Registers a command in the play/say subgroup that stops speech playback through the display
 * document's speech controller. Its property list is ignored.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Sound.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Sound
{
	class StopCommand : PluginCommandClass<SoundPlugin>
	{
		public const string CommandID = "{F4BF3B4C-252D-4fef-B919-622C29DEF108}";

		public StopCommand()
			: base(StopCommand.CommandID, SoundResources.StopCommandName,
			SoundResources.StopCommandDescription, SoundResources.SoundPluginName, SoundResources.PlaySaySubgroup)
		{
			this.Level = 1;
		}

		public override void Execute(List<IProperty> properties)
		{
			this.Document.DisplayDocument.Application.Tools.SpeechController.StopPlayback();
		}
	}
}
