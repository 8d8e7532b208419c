/*
 * Writes the phrase currently selected in the phrase handler into the active message window. It
 * fetches the selected list and index and checks that the index lies inside the list and the
 * phrase is not empty. It then commits any open input-method composition, saves an undo step and
 * writes the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    /// <summary>
    /// Write the phrase selected within the Phrase Plugin at current caret location
    /// </summary>
    class WriteSelectedPhraseCommand : PluginCommandClass<PhrasePlugin>
    {
        /// <summary>Constructor</summary>
        public WriteSelectedPhraseCommand()
            : base(CommandID,
            PhraseRes.WRITE_SELECTED_PHRASE, PhraseRes.WRITE_SELECTED_PHRASE_DESCRIPTION,
                PhraseRes.PHRASES, PhraseRes.SelectedPhraseCategory)
        {
        }

        /// <summary>
        /// Private, unlike WritePredictedPhraseCommand.CommandID, so other classes cannot refer to
        /// this command through the constant.
        /// </summary>
        private const string CommandID = "{74B29276-0ADE-4f77-8F2F-AB9CD960EDFE}";

        /// <summary>
        /// called when the command is to be executed
        /// </summary>
        /// <param name="properties"></param>
        public override void Execute(System.Collections.Generic.List<IProperty> properties)
        {
            VSCommunicatorLib.PhraseList selectedPhraseList = Document.Handler.GetSelectedPhraseList();
            short selectedPhrase = (short)Document.Handler.SelectedPhrase;

            // Guards GetAt: with no list, a negative index or an index at or past Count, nothing
            // is written. With three phrases, only indices 0 to 2 pass.
            if (selectedPhraseList != null && selectedPhrase >= 0 && selectedPhrase < selectedPhraseList.Count)
            {
                string sAns = selectedPhraseList.GetAt(selectedPhrase);

                // An empty phrase is skipped, so no undo step is recorded for it.
                if (!sAns.Equals(string.Empty))
                {
                    VSCommunicatorLib.DisplayDocument displayDocument = (VSCommunicatorLib.DisplayDocument)this.Document.DisplayDocument;

                    //If composition is in progress, commit it first
                    if (displayDocument.Application.Tools.ImeHandler.IsInComposition())
                    {
                        LanriNia.Communicator.PluginUtilities.TextSender.Send("{ENTER}", base.Document.DisplayDocument, false);
                        // Lets the Enter keystroke be processed, so the composition is committed
                        // before the phrase is written.
                        System.Windows.Forms.Application.DoEvents();
                    }

                    VSCommunicatorLib.MessageWindow messageWindow = displayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
                    // Saved before Write, so the undo step captures the text as it was without the
                    // phrase.
                    messageWindow.SaveUndoStep();
                    messageWindow.Write(sAns, string.Empty, string.Empty);
                }
            }

        }

    }
}
