/*
 * Declares a colour-typed plugin property for the attachment list background, whose default is
 * computed once from the components 128, 128, 255 through FastColorTranslator.ToWin32 and kept as
 * a string.
 */
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.Email.PluginProperties
{
	class SelectedMessageAttachmentListBackgroundProperty : PluginPropertyClass<EmailDocument>
	{
		public SelectedMessageAttachmentListBackgroundProperty()
			: base(PluginPropertyID, PluginPropertyType.Color, DefaultBackgroundColor)
		{ }

		public const string PluginPropertyID = "{48422E49-8F91-4c04-8957-8AC6565A7A38}";

		private static readonly string DefaultBackgroundColor = FastColorTranslator.ToWin32(128, 128, 255).ToString();
	}
}
