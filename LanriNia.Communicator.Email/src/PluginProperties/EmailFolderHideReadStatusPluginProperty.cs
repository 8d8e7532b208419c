using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Email.PluginProperties
{
	class EmailFolderHideReadStatusPluginProperty : PluginPropertyClass<EmailDocument>
	{
		public EmailFolderHideReadStatusPluginProperty()
			: base(PluginPropertyID, PluginPropertyType.Bool, bool.FalseString)
		{ }

		public const string PluginPropertyID = "{1978632D-5A9E-43c7-B9A5-B5D527CA8E66}";
	}
}
