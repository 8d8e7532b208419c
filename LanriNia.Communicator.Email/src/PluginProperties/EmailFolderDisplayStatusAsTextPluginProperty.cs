using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Email.PluginProperties
{
	class EmailFolderDisplayStatusAsTextPluginProperty : PluginPropertyClass<EmailDocument>
	{
		public EmailFolderDisplayStatusAsTextPluginProperty()
			: base(PluginPropertyID, PluginPropertyType.Bool, bool.FalseString)
		{ }

		public const string PluginPropertyID = "{2866E2EE-BC42-4bb1-B8A9-AFE9612628E0}";
	}
}
