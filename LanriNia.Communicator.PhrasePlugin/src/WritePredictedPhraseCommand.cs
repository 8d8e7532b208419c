/*
 * Writes one predicted phrase for the button that was just pressed. The pressed button's list
 * index chooses which prediction the phrase-prediction tool writes. If an input-method composition
 * is open, it is first committed with an Enter keystroke so the phrase is not written into
 * unfinished text.
 */
using System.Collections.Generic;

using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    /// <summary>
    /// Write the phrase prediction at the location the caret is currently at
    /// </summary>
    class WritePredictedPhraseCommand : PluginCommandClass<PhrasePlugin>
    {
        /// <summary>Unique ID for Command</summary>
        public const string CommandID = "{290CA5BD-D9A7-4cdb-99DF-13EDB67515D2}";
        /// <summary>Constructor</summary>
        public WritePredictedPhraseCommand()
            : base(CommandID,
            PhraseRes.WritePredictedPhraseCommandName, PhraseRes.WritePredictedPhraseCommandInfo,
                PhraseRes.PHRASES, PhraseRes.PhrasePredictionCategory)
        {
            this.ButtonOnlyCommand = true;
            this.Level = 1;
        }

        /// <summary>
        /// called when button is pressed
        /// </summary>
        /// <param name="properties"></param>
        public override void Execute(List<IProperty> properties)
        {
            // Counted before the null check, so presses that end up writing nothing are counted
            // too.
            this.ExecuteCount++;

            VSCommunicatorLib.DisplayDocument displayDocument = (VSCommunicatorLib.DisplayDocument)this.Document.DisplayDocument;

            VSCommunicatorLib.DisplayButton displayButton = displayDocument.PressedButton;

            // Nothing is written when no pressed button is recorded.
            if (displayButton != null)
            {
                //If composition is in progress, commit it first
                if (displayDocument.Application.Tools.ImeHandler.IsInComposition())
                {
                    LanriNia.Communicator.PluginUtilities.TextSender.Send("{ENTER}", base.Document.DisplayDocument, false);
                    // DoEvents lets the Enter keystroke be processed before the phrase is written;
                    // without it the write could run while the composition is still open.
                    System.Windows.Forms.Application.DoEvents();
                }
                // ListIndex picks the prediction slot, so each prediction button writes a
                // different predicted phrase.
                displayDocument.Application.Tools.PhrasePrediction.WritePredictedPhrase(displayButton.ButtonType.ListIndex);
            }

        }

    }
}
