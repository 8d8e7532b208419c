/*
 * Defines a button type that displays the document's current HTML conversation history file and
 * gives the button a fixed label in setup view. UpdateButton binds the history file to this button
 * only when no HTML window is open yet. Otherwise it passes the same path to the already-open
 * window without naming a button.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.Properties;

using VSCommunicatorLib;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes {
    internal class SkypeChatWindowButtonType : PluginButtonTypeClass<SkypeDocument> {

        /// <summary>
        /// Fixed identifier under which the host registers this button type.
        /// </summary>
        public const string ButtonTypeID = "{B0DAD0F0-D333-498D-A6DC-B6BA6888296B}";

        public SkypeChatWindowButtonType()
            : base(ButtonTypeID,
                   Resources.ConversationWindow,
                   Resources.SkypeChatWindowButtonTypeDescription,
                   Resources.MainGroupName,
                   Resources.SelectedContactCategory) { }

        public override void UpdateButton(int buttonID, List<IProperty> properties) {
            HTMLButtonHandler htmlButtonHandler = Plugin.DisplayDocument.Application.Tools.HTMLButtonHandler;
            DisplayButton displayButton = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            string filePath = Document.GetCurrentHtmlHistoryFilePath();

            // When a window is already showing, it is reused rather than tied to the button being
            // updated.
            if (!htmlButtonHandler.IsShowingHtmlWindow()) {
                htmlButtonHandler.SetHtmlFilePath(displayButton, filePath, true);
            } else
                htmlButtonHandler.SetHtmlFilePath(null, filePath, true);
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties) {
            DisplayButton displayButton =
                Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            // GetButtonFromID can return null for an unknown id, so the label is only changed when
            // a button was found.
            if (displayButton != null) {
                displayButton.FixedSetupViewText = Resources.ConversationWindow;               
                // Locks the text so the setup-view label stays the fixed conversation window name.
                displayButton.LockNormalText = true;
            }
        }

    }
}
