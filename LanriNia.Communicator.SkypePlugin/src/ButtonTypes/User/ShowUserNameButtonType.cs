/*
 * Exports a single button type that shows the current user's name. Each update writes the name
 * from the document into the button text and then makes the document's popup call. The setup view
 * is handed to the plugin's UpdateSingleButtonView with the type's resource name as its label.
 */
namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.User
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.SkypePlugin.ButtonTypes;
    using LanriNia.Communicator.SkypePlugin.Properties;

    [Export(typeof(IPluginButtonType))]
    internal class ShowUserNameButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonId = "{828B0035-0064-41E7-86E5-93F4843D96F6}";

        public ShowUserNameButtonType()
            : base(ButtonId,
                   LanriNia.Communicator.SkypePlugin.Properties.Resources.ButtonTypeUserName,
                   Resources.ButtonTypeUserNameDescription,
                   Resources.MainGroupName,
                   Resources.SubUser)
        {
            this.IsList = false;
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            
            // A null result means no button has this ID, so the text is left unchanged.
            if (button != null)
            {
                button.TextObject.Text = this.Document.GetCurrentUserName();
            }
            // Sits outside the null check, so it runs on every update even when no button was
            // found.
            this.Document.RequireSkypeKitDiscontinuedPopup();
        }
        /// <summary>
        /// Uses the plugin helper with the type's name rather than setting FixedSetupViewText on
        /// the button itself.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            this.Plugin.UpdateSingleButtonView(buttonID, LanriNia.Communicator.SkypePlugin.Properties.Resources.ButtonTypeUserName);
        }
    }
}
