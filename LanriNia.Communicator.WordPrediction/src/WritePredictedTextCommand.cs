/*
 * Command for prediction buttons that writes the pressed button's predicted text into the active
 * message window. Text from GetTextToSend may begin with {BACKSPACE} tokens; each one is applied
 * as a Backspace on the window and stripped before the rest is written. An undo step is saved
 * first when the text is non-empty. If the IME is composing, Enter is sent first.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.WordPrediction.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.WordPrediction
{
    class WritePredictedTextCommand : PluginCommandClass<WordPredictionPlugin>
    {
        /// <summary>
        /// The length of the Backspace token, used to test for it and cut it off.
        /// </summary>
        private const int BackspaceLen = 11;
        private const string Backspace = "{BACKSPACE}";
        public const string CommandID = "{4121E384-ACB1-47c0-8F63-2459B9FC4955}";
        public WritePredictedTextCommand()
            : base(CommandID, WPRes.WRITE_PREDICTED_TEXT, WPRes.WRITE_PREDICTED_TEXT_DESCRIPTION, WPRes.WORD_PREDICTION_SCRIPT_TAB_TEXT, WPRes.PredictedText)
        {
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(PredictionButtonType.ButtonTypeID);
            Level = 1;
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            ExecuteCount++;
            DisplayDocument document = Document.DisplayDocument;
            DisplayButton displayButton = document.PressedButton;
            if (displayButton != null)
            {
                string textToPresent = document.Application.Tools.WordPrediction.GetTextToSend(displayButton.ButtonType.ListIndex);
                if (!textToPresent.Equals(""))
                {
                    // Saved before any backspace is applied, so the undo step comes before both
                    // the deletions and the write.
                    document.Application.Tools.MessageWindowCollection.ActiveMessageWindow.SaveUndoStep();
                }
                
                // Only leading tokens are handled. Example: "{BACKSPACE}{BACKSPACE}ing" deletes
                // two characters and leaves "ing" to write.
                while (textToPresent.Length >= BackspaceLen && textToPresent.Substring(0, BackspaceLen) == Backspace)
                {
                    document.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Backspace();
                    if (textToPresent.Length > BackspaceLen)
                    {
                        textToPresent = textToPresent.Substring(BackspaceLen);
                    }
                    else
                    {
                        textToPresent = string.Empty;
                    }
                }
                if (document.Application.Tools.ImeHandler.IsInComposition())
                {
                    TextSender.Send("{ENTER}", Document.DisplayDocument, false);
                    // Lets pending window messages from the Enter be processed before the text is
                    // written.
                    System.Windows.Forms.Application.DoEvents();
                }
                document.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Write(textToPresent, string.Empty, string.Empty);
            }
        }
    }
}
