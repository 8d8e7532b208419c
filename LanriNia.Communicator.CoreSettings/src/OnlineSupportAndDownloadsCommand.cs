/*
 * Command that can only be used from a button; its Execute asks the application's dialogs object
 * to open online support and downloads and ignores its properties. It is registered under the
 * public CommandID in the MainGroup and SubSettings resource groups.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CoreSettings
{
	class OnlineSupportAndDownloadsCommand : PluginCommandClass<CoreSettingsDocument>
	{
		public const string CommandID = "{D9CBB624-156A-4116-9618-327B21C1B541}";

		public OnlineSupportAndDownloadsCommand()
			: base(
			CommandID,
			Properties.Resources.OpenOnlineSupportAndDownloadsName,
			Properties.Resources.OpenOnlineSupportAndDownloadsDescription,
			Properties.Resources.MainGroup,
			Properties.Resources.SubSettings)
		{
			ButtonOnlyCommand = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			Document.DisplayDocument.Application.Dialogs.OpenOnlineSupportAndDownloads();
		}
	}
}
