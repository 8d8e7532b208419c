/*
 * Provides a button template whose button type is a script button type with a fixed ID and no
 * properties. TextAndSymbolTemplate uses the same ID.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.MessageWindow.Properties;

namespace LanriNia.Communicator.MessageWindow
{
    internal class SymbolOnlyTemplate : PluginButtonTemplate
    {
        internal SymbolOnlyTemplate()
            : base(MessageWindowResource.SymbolOnlyTemplateName,
                MessageWindowResource.SymbolOnlyTemplateDescription,
                 MessageWindowResource.SubMessageWindow)
        {

            ScriptButtonType shiftButtonType = new ScriptButtonType();
            // This ID matches TextAndSymbolTemplate. The two templates differ only in that the
            // other one adds a ShowTextOnly property.
            shiftButtonType.ID = "{7164FB63-6792-45ce-AC06-0FF66AA8A336}";

            base.ButtonType = shiftButtonType;
        }
    }
}
