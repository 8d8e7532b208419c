using LanriNia.Communicator.MessageWindow.Properties;
using LanriNia.Communicator.PluginBase;


namespace LanriNia.Communicator.MessageWindow
{
    /// <summary>
    /// The message window plugin's PureTextTemplate. A ButtonTemplate for a message window button that shows text only.
    /// </summary>
    internal class PureTextTemplate : PluginButtonTemplate
    {
        /// <summary>
        /// Creates a new instance of PureTextTemplate by calling the baseclass constructor with specific properties.
        /// </summary>
        internal PureTextTemplate()
            : base(MessageWindowResource.PureTextTemplateName, MessageWindowResource.PureTextTemplateDescription, MessageWindowResource.SubMessageWindow)
        {
            var buttonType = new ScriptButtonType();
            // The ID names the button type the template creates; it must match the type that reads
            // the ShowTextOnly property.
            buttonType.ID = "{7164FB63-6792-45ce-AC06-0FF66AA8A336}";
            // Property values are stored as strings, so the flag is kept as the text of true.
            buttonType.ButtonTypeProperties.Add(new PropertyClass("ShowTextOnly", true.ToString()));

            this.ButtonType = buttonType;
        }
    }
}
