/*
 * Command that can only be used from a button; its Execute asks the application's dialogs object
 * to open online training material and ignores its properties. It is registered under the public
 * CommandID in the MainGroup and SubSettings resource groups.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CoreSettings
{
	class OnlineTrainingMaterialCommand : PluginCommandClass<CoreSettingsDocument>
	{
		public const string CommandID = "{CE14F023-4A5A-4454-BA1A-562AD33A606F}";

		public OnlineTrainingMaterialCommand()
			: base(
			CommandID,
			Properties.Resources.OpenOnlineTrainingMaterialName,
			Properties.Resources.OpenOnlineTrainingMaterialDescription,
			Properties.Resources.MainGroup,
			Properties.Resources.SubSettings)
		{
			ButtonOnlyCommand = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			Document.DisplayDocument.Application.Dialogs.OpenOnlineTrainingMaterial();
		}
	}
}
