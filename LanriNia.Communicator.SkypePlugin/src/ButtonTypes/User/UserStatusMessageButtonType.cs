/*
 * Exports a single button type that shows the current user's status message. An update copies the
 * message from the document into the button text and then makes the document's popup call; the
 * setup view shows the fixed StatusMessage label and locks the normal text.
 */
namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.User
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.SkypePlugin.Properties;
    
    [Export(typeof(IPluginButtonType))]
    internal class UserStatusMessageButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonId = "{C5E961B6-FA47-470F-980B-EFBDAE39ECBB}";

        public UserStatusMessageButtonType()
            : base(ButtonId,
                   Resources.StatusMessage,
                   Resources.ButtonTypeUserStatusMessageDescription,
                   Resources.MainGroupName,
                   Resources.SubUser)
        {
            // Single button, not a list entry.
            this.IsList = false;
        }

        /// <summary>
        /// The lookup by ID may return null, so the text is written only when a button exists.
        /// </summary>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            
            if (button != null)
            {
                button.TextObject.Text = this.Document.GetCurrentUserStatusMessage();
            }
            // Outside the null check, so this runs on every update, found button or not.
            this.Document.RequireSkypeKitDiscontinuedPopup();
        }

        /// <summary>
        /// Uses the StatusMessage resource directly; it is the same string passed as the type's
        /// name in the constructor.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            
            if (button != null)
            {
                button.FixedSetupViewText = Resources.StatusMessage;
                // Locks the normal text once the fixed setup label is set.
                button.LockNormalText = true;
            }
        }
    }
}
