/*
 * Declares a colour-typed plugin property for the attachment list foreground, registered under its
 * own ID with a default of white converted by FastColorTranslator.ToWin32 and stored as a string.
 */
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.Email.PluginProperties
{
	class SelectedMessageAttachmentListForegroundProperty : PluginPropertyClass<EmailDocument>
	{
		public SelectedMessageAttachmentListForegroundProperty()
			: base(PluginPropertyID, PluginPropertyType.Color,  DefaultColor)
		{ }

		public const string PluginPropertyID = "{B3C65BD6-EE06-4fb5-A710-2FD1CE12256E}";

		private static readonly string DefaultColor = FastColorTranslator.ToWin32(System.Drawing.Color.White).ToString();
	}
}
