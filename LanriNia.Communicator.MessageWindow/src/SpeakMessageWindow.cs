/*
 * Configures and runs reading aloud from the document's active message window. Three properties
 * drive it: SayType, an integer that selects the unit (all text, next sentence, paragraph, word,
 * letter, or the selected text for any other value), plus the WaitUntilFinished and MoveCaret
 * booleans. Execute reads them and dispatches to the matching speak call, ShowDialog round-trips
 * all three through a dialog, and GetDetails builds a label from the same values.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using System.Windows.Forms;
using LanriNia.Communicator.MessageWindow.Dialogs;
using LanriNia.Communicator.MessageWindow.Properties;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.MessageWindow
{
    internal class SpeakMessageWindow : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID = "{A6064821-EAE2-4c63-806D-A35B8552A7E0}";
        public const string WaitUntilFinished = "WaitUntilFinished";
        public const string MoveCaret = "MoveCaret";
        public const string SayType = "SayType";
        public SpeakMessageWindow()
            : base(CommandID,
                 MessageWindowResource.SpeakCommandName,
                 MessageWindowResource.SpeakCommandDescription,
                MessageWindowResource.MessageWindowGroupName,
                MessageWindowResource.GeneralSubGroup)
        {
            Level = 1;
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            bool waitUntilFinished = GetPropertyValue(properties, WaitUntilFinished, false);
            bool moveCaret = GetPropertyValue(properties, MoveCaret, false);
            // While an IME composition is in progress, moving the caret is turned off regardless
            // of the stored setting. GetDetails does not reflect this override.
            if (Document.DisplayDocument.Application.Tools.ImeHandler.IsInComposition())
            {
                moveCaret = false;
            }


            // The default 0 selects whichever SayType member has the value 0, and any integer that
            // matches no case falls to the default branch, which speaks the selected text.
            int sayMethod = GetPropertyValue(properties, SayType, 0);
            switch (sayMethod)
            {
                case (int)SayMessageCommandDialog.SayType.All:
                    // In the All mode the caret is moved by a separate MoveToEnd after the speak
                    // call; every other mode passes moveCaret into its speak call.
                    Document.ActiveMessageWindow.SpeakMessage2(waitUntilFinished);
                    if (moveCaret)
                    {
                        Document.ActiveMessageWindow.MoveToEnd();
                    }

                    break;

                case (int)SayMessageCommandDialog.SayType.Sentence:
                    Document.ActiveMessageWindow.SpeakNextSentence(moveCaret, waitUntilFinished);

                    break;
                case (int)SayMessageCommandDialog.SayType.Paragraph:
                    Document.ActiveMessageWindow.SpeakNextParagraph(moveCaret, waitUntilFinished);

                    break;
                case (int)SayMessageCommandDialog.SayType.Word:
                    Document.ActiveMessageWindow.SpeakNextWord(moveCaret, waitUntilFinished);

                    break;
                case (int)SayMessageCommandDialog.SayType.Letter:
                    Document.ActiveMessageWindow.SpeakNextLetter(moveCaret, waitUntilFinished);

                    break;
                default:
                    Document.ActiveMessageWindow.SpeakSelectedText(moveCaret, waitUntilFinished);
                    break;
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            SayMessageCommandDialog dialog = new SayMessageCommandDialog();
            dialog.DialogText = Name;
            dialog.WaitUntilFinished = GetPropertyValue(properties, WaitUntilFinished, false);
            dialog.MoveCaret = GetPropertyValue(properties, MoveCaret, false);
            // The stored integer is cast to SayType so the dialog shows the saved choice.
            dialog.SayMethode = (SayMessageCommandDialog.SayType)GetPropertyValue(properties, SayType, 0);

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            // All three entries are rewritten together, with SayType as its integer in string form
            // and the booleans via bool.ToString().
            properties.Clear();
            properties.Add(new PropertyClass(WaitUntilFinished, dialog.WaitUntilFinished.ToString()));
            properties.Add(new PropertyClass(MoveCaret, dialog.MoveCaret.ToString()));
            properties.Add(new PropertyClass(SayType, ((int)dialog.SayMethode).ToString()));
            return true;
        }


        public override string GetDetails(List<IProperty> properties)
        {
            int sayMethod = GetPropertyValue(properties, SayType, 0);
            string text;
            switch (sayMethod)
            {
                case (int)SayMessageCommandDialog.SayType.All:
                    text = MessageWindowResource.SpeakAllText;
                    break;

                case (int)SayMessageCommandDialog.SayType.Sentence:
                    text = MessageWindowResource.SpeakNextSentence;
                    break;
                case (int)SayMessageCommandDialog.SayType.Paragraph:
                    text = MessageWindowResource.SpeakNextParagraph;
                    break;
                case (int)SayMessageCommandDialog.SayType.Word:
                    text = MessageWindowResource.SpeakNextWord;
                    break;
                case (int)SayMessageCommandDialog.SayType.Letter:
                    text = MessageWindowResource.SpeakNextLetter;
                    break;

                default:
                    text = MessageWindowResource.SpeakSelectedText;
                    break;
            }
            // Suffixes are added in a fixed order. For example, Word with WaitUntilFinished true
            // and MoveCaret false gives the SpeakNextWord text followed by ", " and the Wait
            // label.
            bool waitUntilFinished = GetPropertyValue(properties, WaitUntilFinished, false);
            if (waitUntilFinished)
            {
                text += ", " + MessageWindowResource.Wait;
            }
            bool moveCaret = GetPropertyValue(properties, MoveCaret, false);
            if (moveCaret)
            {
                text += ", " + MessageWindowResource.MoveCaret;
            }
            return text;
        }
    }



}
