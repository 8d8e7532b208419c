using System.Collections.Generic;
using LanriNia.Communicator.FileChooserPopup.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.FileChooserPopup
{
	//
	//is executed when picture selected by user(individual pages) or when there is a command from another plugin
	//

	internal class PictureFromPictureViewerChosenCommand : PluginCommandClass<FileChooserDocument>
	{
		internal PictureFromPictureViewerChosenCommand() : base(commandID, Resources.PictureFromPictureViewerCommandName, Resources.PictureFromPictureViewerCommandDescription, Resources.GroupName, Resources.Files)
		{
		}

		/// <summary>
		/// Passes on the last chosen picture with the plugin that asked for it, as a two-item list:
		/// invoker first, path second.
		/// </summary>
		public override void Execute(List<IProperty> properties)
		{
            //can not select a different picture from another plugin, it because it is a "sink"
            //command from another plugin works only for the last true picture , just so another plugin to take it
			if (Document != null && Plugin.DisplayDocument != null)
			{
                // Nothing is sent when no picture has been chosen yet.
                if (Document.CurrentPictureFromPictureViewer != "")
                {
                    List<string> pictPathandInvokerParameter = new List<string>();
                    pictPathandInvokerParameter.Add(Document.LastInvoker);
                    pictPathandInvokerParameter.Add(Document.CurrentPictureFromPictureViewer);
                    // Receivers rely on the order invoker then path in the list.
                    Plugin.PluginHandler.NotifyOtherPlugins(PluginsNotifyConstants.PluginsNotifyConstant_FileChooserPopup_PictureUpdated, pictPathandInvokerParameter);
                    Document.LastInvoker = string.Empty;//so button from this plugin are not updated, all that from the others do
                }
			}
		}

		internal const string commandID = "{3A959358-FF0D-489B-9014-B19102FB3BD1}";
	}
}
