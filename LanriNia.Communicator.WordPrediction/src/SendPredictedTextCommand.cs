using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.WordPrediction.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.WordPrediction
{
    /// <summary>
    /// Bound to prediction buttons only. With no pressed button, nothing is sent.
    /// </summary>
    internal class SendPredictedTextCommand : PluginCommandClass<WordPredictionPlugin>
    {
        public const string CommandID = "{1E83D065-2BF8-485a-8E80-E0FD04741446}";

        //Because of this fixed value of the backspace character, there may be compatibility problems
        //when going from a version of the program that handles multiple languages to one that doesn't,
        //or the other way around. Since Communicator doesn't support multiple languages at the moment,
        //and since that would require rewriting this entire command anyway, I'll not spend more time on this
        //(Communicator 4.8.3, 2007-12-18).
        private const int BackspaceLen = 11;
        /// <summary>
        /// Its length must stay equal to BackspaceLen (11), since the loop below compares by that
        /// length.
        /// </summary>
        private const string BACKSPACE = "{BACKSPACE}";

        public SendPredictedTextCommand()
            : base(CommandID, WPRes.SEND_PREDICTED_TEXT, WPRes.SEND_PREDICTED_TEXT_DESCRIPTION, WPRes.WORD_PREDICTION_SCRIPT_TAB_TEXT, WPRes.PredictedText)
        {
            this.ConnectedButtonTypeIDs = new List<string>();
            this.ConnectedButtonTypeIDs.Add(PredictionButtonType.ButtonTypeID);
            this.ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            DisplayDocument displayDoc = this.Document.DisplayDocument;
            DisplayButton pressedButton = displayDoc.PressedButton;

            if (pressedButton != null)
            {
                string textToSend = displayDoc.Application.Tools.WordPrediction.GetTextToSend((short)pressedButton.ButtonType.ListIndex);

                // Only leading tokens are peeled off and sent one at a time. For example,
                // "{BACKSPACE}{BACKSPACE}ing" sends two backspaces, then "ing".
                while (textToSend.Length >= BackspaceLen && textToSend.Substring(0, BackspaceLen) == BACKSPACE)
                {
                    LanriNia.Communicator.PluginUtilities.TextSender.Send(BACKSPACE, displayDoc, false);
                    if (textToSend.Length > BackspaceLen)
                    {
                        textToSend = textToSend.Substring(BackspaceLen);
                    }
                    else
                    {
                        textToSend = string.Empty;
                    }
                }

                // The backspaces go out before the previous window is activated, and the remaining
                // text goes out after.
                this.Document.DisplayDocument.Application.Tools.Window.ActivatePrevious();
                LanriNia.Communicator.PluginUtilities.TextSender.Send(textToSend, displayDoc, true);
            }
        }
    }
}
