using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.Email.PluginProperties
{
	class EmailFolderSelectedItemBackgroundColorPluginProperty : PluginPropertyClass<EmailDocument>
	{
		public EmailFolderSelectedItemBackgroundColorPluginProperty()
			: base(PluginPropertyID, PluginPropertyType.Color, FastColorTranslator.ToWin32(128, 128, 255).ToString())
		{ }

		public const string PluginPropertyID = "{AFDEC17B-6A86-45ff-A8F0-1B6C4D219BBD}";
	}
}
