/*
 * Base for commands that need the eye-tracking wrapper's MpaciVersion to be zero or more. Execute
 * reads the version and, when it is negative, shows a message box and stops; otherwise it passes
 * the properties on to the subclass's ExecuteMpaci2Command.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.CoreSettings.EyeTracking
{
	public abstract class TecSDKCommand : PluginCommandClass<CoreSettingsDocument>
	{
		protected TecSDKCommand(string id, string name, string description, string group,
			string subGroup)
			: base(id, name, description, group, subGroup)
		{
		}

		/// <summary>
		/// Runs only after Execute has passed the version check, so subclasses put their work here
		/// rather than overriding Execute.
		/// </summary>
		public abstract void ExecuteMpaci2Command(List<IProperty> properties);

		public override void Execute(List<IProperty> properties)
		{
			int mpaciVersion = Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.MpaciVersion;

		    if (mpaciVersion < 0)
			{
				CommunicatorMessageBox.Show(Properties.Resources.PluginName, Properties.Resources.EyeTrackingTecSDKNotAvailableMessage);
				return;
			}
			ExecuteMpaci2Command(properties);
		}
	}
}
