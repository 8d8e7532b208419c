/*
 * Shows a shortened preview of the newest received message on its buttons, and clears the text
 * when there is none. The constructor hooks the handler's new-message event, which refreshes all
 * buttons of this type through the document. UpdateButton then fetches the newest message again
 * for each button, so nothing is cached here.
 */
using System.Collections.Generic;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;


namespace LanriNia.Communicator.GSMPlugin.ButtonTypes
{
    class NewestMessagePreviewButtonType : PluginButtonTypeClass<GSMDocument>
    {
        public const string ButtonTypeID = "{549FD2CC-1B55-46A7-97DD-EF5F9F401309}";
        private readonly TextMessageHandler _textMessageHandler;

        public NewestMessagePreviewButtonType(GSMDocument document)
            : base(ButtonTypeID, Properties.Resources.NewestMessagePreviewButtonTypeName,
                Properties.Resources.NewestMessagePreviewButtonTypeDescription,
                Properties.Resources.MainGroupName, Properties.Resources.NewestMessageButtonTypeSubGroup)
        {
            Document = document;

            _textMessageHandler = Document.TextMessageHandler;
            _textMessageHandler.NewMessageRecieved += OnNewMessageRecieved;
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                ISMSMessage message = _textMessageHandler.GetNewestMessage();
                if (message != null)
                {
                    // The message text goes through the shared cut helper with a limit of 50, so a
                    // long message appears as a preview rather than in full.
                    button.TextObject.Text = Utils.CutToLastWordOrFirstSentence(message.Text, 50);
                }
                else
                {
                    button.TextObject.Text = string.Empty;
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // In setup, the button shows this button type's Name instead of any message
                // content.
                button.LockNormalText = true;
                button.FixedSetupViewText = Name;
            }
        }

        /// <summary>
        /// Runs on each received message, and each one refreshes all buttons of this type.
        /// </summary>
        private void OnNewMessageRecieved()
        {
            Document.UpdateButtonsHelper(ButtonTypeID,true);
        }
    }
}
