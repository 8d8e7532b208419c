/*
 * A configurable command that reads the selected message aloud through the application's speech
 * controller. Three properties hold a template for when a message is selected, a text for when
 * none is, and whether to wait until speech finishes. Execute speaks the fallback text when no
 * message is selected. Otherwise it wraps the selected message into the template, using the
 * text-messaging contacts, and speaks the result. ShowDialog edits all three properties, and
 * GetDetails shows the two texts only.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginBase;

using VSCommunicatorLib;


using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMPlugin.Forms;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    class SpeakSelectedMessageCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{A20FC632-6B45-48ce-BAB1-7D05B6D874CF}";
        /// <summary>
        /// Key for the template that WrapNewMessage fills with the selected message.
        /// </summary>
        public const string MessageSelectedStringProperty = "SpeakSelectedMessageString";
        /// <summary>
        /// Key for the sentence spoken when nothing is selected.
        /// </summary>
        private const string NoMessageSelectedStringProperty = "SpeakSelectedMessageNonSelecected";
        /// <summary>
        /// Key for the wait flag passed to SpeakSentence; it defaults to false.
        /// </summary>
        public const string WaitUntilFinishedProperty = "SpeakSelectedMessageWaitUntilFinished";

        public SpeakSelectedMessageCommand()
            : base(CommandID, Resources.SpeakSelectedMessageCommandName, Resources.SpeakSelectedMessageCommandDescription, Resources.MainGroupName, Resources.SelectedMessageCommandSubGroupName)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // Read the properties
            ISMSMessage message = Document.TextMessageHandler.CurrentSelectedMessage;            

            // Each property falls back to a resource default or false, so an empty property list
            // still produces speech.
            string messageSelectedString =
                GetPropertyValue(properties, MessageSelectedStringProperty, Resources.DefaultSpeakSelectedMessageText);
            string noMessageSelectedString =
                GetPropertyValue(properties, NoMessageSelectedStringProperty, Resources.DefaultSpeakSelectedMessageNonSelectedText);
            bool waitUntilFinished =
                GetPropertyValue(properties, WaitUntilFinishedProperty, false);


            // The selection is read once at the start of Execute, so the choice between the two
            // texts depends on the state at that moment.
            if (message == null)
            {
                // Speak the msg
                Plugin.DisplayDocument.Application.Tools.SpeechController.SpeakSentence(noMessageSelectedString, waitUntilFinished);
            }
            else
            {
                // Wrap message
                string wrapped = WrappedMessageText.Instance.WrapNewMessage(message, messageSelectedString, Document.TextMessageHandler.TextMessagingContactsDocument.Contacts, false);

                // The same wait flag applies in both branches.
                Plugin.DisplayDocument.Application.Tools.SpeechController.SpeakSentence(wrapped, waitUntilFinished);
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            // Create a new dialog
            SpeakSelectedMessageDialog dialog = new SpeakSelectedMessageDialog();

            // Init the dialog with the current property values
            dialog.DialogText = Name;
            try
            {
                // A read failure is reported, and the dialog opens with its own values for any
                // field not yet set.
                dialog.MessageSelectedText = GetPropertyValue(properties, MessageSelectedStringProperty, Resources.DefaultSpeakSelectedMessageText);
                dialog.NoMessageSelectedText = GetPropertyValue(properties, NoMessageSelectedStringProperty, Resources.DefaultSpeakSelectedMessageNonSelectedText);
                dialog.WaitUntilFinished = GetPropertyValue(properties, WaitUntilFinishedProperty, false);
            }
            catch (Exception exception)
            {
                ExceptionHandler.ShowException(exception);
            }

            // Show the dialog
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            // Read the properties from the get properties dialog
            properties.Clear();

            properties.Add(new PropertyClass(MessageSelectedStringProperty, dialog.MessageSelectedText));
            properties.Add(new PropertyClass(NoMessageSelectedStringProperty, dialog.NoMessageSelectedText));
            // The flag is stored as bool text such as "False", matching the bool read in Execute.
            properties.Add(new PropertyClass(WaitUntilFinishedProperty, System.Convert.ToString(dialog.WaitUntilFinished)));

            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            // Read the properties
            string messageSelectedString =
                GetPropertyValue(properties, MessageSelectedStringProperty, Resources.DefaultSpeakSelectedMessageText);
            string noMessageSelectedString =
                GetPropertyValue(properties, NoMessageSelectedStringProperty, Resources.DefaultSpeakSelectedMessageNonSelectedText);

            // The wait flag is left out, so the details read, for example, "template, fallback".
            return messageSelectedString + ", " + noMessageSelectedString;
        }
    }
}
