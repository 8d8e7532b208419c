/*
 * Provides a button template with the same script button type ID as SymbolOnlyTemplate, but with
 * an explicit ShowTextOnly property set to false.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.MessageWindow.Properties;

namespace LanriNia.Communicator.MessageWindow
{
    internal class TextAndSymbolTemplate : PluginButtonTemplate
    {
        internal TextAndSymbolTemplate()
            : base(MessageWindowResource.TextAndSymbolTemplateName,
                MessageWindowResource.TextAndSymbolTemplateDescription,
                 MessageWindowResource.SubMessageWindow)
        {

            ScriptButtonType shiftButtonType = new ScriptButtonType();
            shiftButtonType.ID = "{7164FB63-6792-45ce-AC06-0FF66AA8A336}";
            // The flag is stored as the string form of false; this property is the only difference
            // from SymbolOnlyTemplate.
            shiftButtonType.ButtonTypeProperties.Add(new PropertyClass("ShowTextOnly", false.ToString()));
            base.ButtonType = shiftButtonType;
        }
    }
}
