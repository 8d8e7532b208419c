/*
 * Command that can only be used from a button; its Execute asks the application's dialogs object
 * to open gaze online support and downloads and ignores its properties. It is registered under the
 * public CommandID in the MainGroup and SubSettings resource groups.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CoreSettings
{
	class GazeOnlineSupportAndDownloadCommand : PluginCommandClass<CoreSettingsDocument>
	{
		public const string CommandID = "{8A4104F0-D1AF-40AA-8E10-579553637596}";

		public GazeOnlineSupportAndDownloadCommand()
			: base(
			CommandID,
			Properties.Resources.OpenGazeOnlineSupportAndDownloadCommandName,
			Properties.Resources.OpenGazeOnlineSupportAndDownloadCommandDescription,
			Properties.Resources.MainGroup,
			Properties.Resources.SubSettings)
		{
			ButtonOnlyCommand = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			Document.DisplayDocument.Application.Dialogs.OpenGazeOnlineSupportAndDownload();
		}
	}
}
