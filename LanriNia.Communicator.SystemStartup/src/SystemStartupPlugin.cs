/*
 * Plugin entry point that registers one command and one button type, and gives each a reference to
 * this plugin and to one shared SystemStartupDocument. The host display document reaches that
 * shared document only through SetDisplayDocument, so it must be called before the command
 * executes or UpdateButtons runs.
 */
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SystemStartup.Properties;

namespace LanriNia.Communicator.SystemStartup
{
	public class SystemStartupPlugin : PluginClass
	{
		public SystemStartupPlugin()
		{
			ID = "{A2DF11B1-EC9C-4704-A0DE-314FB0F2163F}";
			Name = Resources.PluginName;
			_systemStartupDocument = new SystemStartupDocument();
			Description = Resources.PuginDescription;
			DefaultVisible = false;

			_systemStartupDocument.Plugin = this;

			Commands.Add(new SetStartupDisplayCommand());
			foreach (PluginCommandClass<SystemStartupDocument> Command in Commands)
			{
				Command.Plugin = this;
				Command.Document = _systemStartupDocument;
			}

			ButtonTypes.Add(new StartupDisplayButtonType());
			foreach (PluginButtonTypeClass<SystemStartupDocument> buttonType in ButtonTypes)
			{
				buttonType.Plugin = this;
				buttonType.Document = _systemStartupDocument;
			}
		}

		public SystemStartupDocument SystemStartupDocument
		{
			get
			{
				return _systemStartupDocument;
			}
		}

		public override void SetDisplayDocument(DisplayDocument displayDocument)
		{
			base.SetDisplayDocument(displayDocument);
			_systemStartupDocument.DisplayDocument = displayDocument;
		}

		public void UpdateButtons()
		{
			// Asks the host to update the buttons of each registered type, so their visibility
			// follows a startup setting just changed by the command.
			ButtonTypeHandler buttonHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;

			foreach (PluginButtonTypeClass<SystemStartupDocument> theButtonType in ButtonTypes)
			{
				buttonHandler.UpdateButtonsByType(theButtonType.ID);
			}
		}

		private SystemStartupDocument _systemStartupDocument;
	}
}
