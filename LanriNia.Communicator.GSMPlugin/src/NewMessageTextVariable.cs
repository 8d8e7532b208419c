/*
 * Mirrors the body text of the text-message handler's current new message into a plugin variable,
 * and writes it back. Each time the handler raises MessageCreated, the variable takes the new
 * message's body and attaches the stored body-changed handler to that message, so later edits keep
 * the variable current. SyncFromVariable copies the variable's value into the current message's
 * body.
 */
using System;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.GSMPlugin
{
    class NewMessageTextVariable : PluginVariableClass
    {
        #region Constants

        public const string VariableID = "{848FB257-3CA7-420b-8237-C83221EE8DA9}";

        #endregion

        private GSMDocument _document;
        /// <summary>
        /// One delegate instance is kept so the same handler can be attached on creation and
        /// detached and re-attached during sync.
        /// </summary>
        NewMessage.NewMessageBodyChangedEventHandler _bodyChangedHandler;

        public NewMessageTextVariable(GSMDocument document)
            : base(VariableID, Properties.Resources.NewMessageTextVariableName)
        {
            SetValue(string.Empty, false);

            _document = document;

            _bodyChangedHandler = new NewMessage.NewMessageBodyChangedEventHandler(CurrentNewMessageNewMessageBodyChanged);

            _document.TextMessageHandler.MessageCreated += new TextMessageHandler.MessageCreatedEventHandler(DocumentMessageCreated);
        }

        private void DocumentMessageCreated()
        {
            SetValue(_document.TextMessageHandler.CurrentNewMessage.BodyText, true);
            _document.TextMessageHandler.CurrentNewMessage.NewMessageBodyChanged += _bodyChangedHandler;
        }

        void CurrentNewMessageNewMessageBodyChanged()
        {
            SetValue(_document.TextMessageHandler.CurrentNewMessage.BodyText, true);
        }

        internal void SyncFromVariable()
        {
            // The BodyText setter raises NewMessageBodyChanged when the text differs. Detaching
            // first stops that event from calling SetValue again with the value just read.
            _document.TextMessageHandler.CurrentNewMessage.NewMessageBodyChanged -= _bodyChangedHandler;

            String strNewBodyText = GetValue(true);
            _document.TextMessageHandler.CurrentNewMessage.BodyText = strNewBodyText;

            _document.TextMessageHandler.CurrentNewMessage.NewMessageBodyChanged += _bodyChangedHandler;
        }
    }
}
