using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.Email.PluginProperties
{
	class EmailFolderSelectedItemForegroundColorPluginProperty : PluginPropertyClass<EmailDocument>
	{
		public EmailFolderSelectedItemForegroundColorPluginProperty()
			: base(PluginPropertyID, PluginPropertyType.Color, FastColorTranslator.ToWin32(System.Drawing.Color.White).ToString())
		{ }

		public const string PluginPropertyID = "{C35B5667-0E74-4490-98F2-E76FBDD7B767}";
	}
}
