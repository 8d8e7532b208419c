/*
 * Deletes the phrase list selected in the shared handler, clamps the list index to the shortened
 * collection and redraws the list-related buttons. A negative or out-of-range index, such as the
 * -1 left by deselection, makes the command do nothing.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    class DeleteSelectedPhraseListCommand : PluginCommandClass<PhrasePlugin>
    {
        public const string CommandID = "{DB92A115-6DDA-444b-A2DA-1C5D1D264663}";

        public DeleteSelectedPhraseListCommand()
            : base(CommandID, PhraseRes.DELETE_PHRASE_LIST, PhraseRes.DELETE_SELECTED_PHRASE_LIST, PhraseRes.PHRASES, PhraseRes.PhraseLists)
        {
        }

        public override void Execute(List<LanriNia.Communicator.PluginBase.IProperty> properties)
        {
            DisplayDocument doc = Document.DisplayDocument;
            PhraseListCollection phraseListCollection = doc.Application.ActiveUser.UserTools.PhraseListCollection;
            
            // Only the list index matters here; the selected phrase index is not consulted before
            // the deletion.
            int iPhraseList = Document.Handler.SelectedPhraseList;

            // The bounds test takes the place of a selection check, so -1 or a stale index past
            // the end skips the whole block.
            if (iPhraseList >= 0 && iPhraseList < ((IPhraseListCollection)phraseListCollection).Count)
            {
                ((IPhraseListCollection)phraseListCollection).Remove((short)iPhraseList);
                // With four lists and index 3 removed, Count drops to 3 and the selection becomes
                // 2. Removing the last remaining list sets it to -1.
                if (iPhraseList >= ((IPhraseListCollection)phraseListCollection).Count)
                {
                    Document.Handler.SelectedPhraseList = ((IPhraseListCollection)phraseListCollection).Count - 1;
                }

                // Buttons for lists, scroll state, the selected list and the selected phrase are
                // redrawn. The selected phrase index itself is left as it was.
                ButtonTypeHandler buttonTypeHandler = doc.Application.Tools.ButtonTypeHandler;
                ((IButtonTypeHandler)buttonTypeHandler).UpdateButtonsByType(PhraseListButtonType.ButtonTypeID);
                ((IButtonTypeHandler)buttonTypeHandler).UpdateButtonsByType("{18433AF0-F2B0-4b34-BD5A-F6BB5396F158}");
                ((IButtonTypeHandler)buttonTypeHandler).UpdateButtonsByType(PhraseListScrollStatusButtonType.ButtonTypeID);
                ((IButtonTypeHandler)buttonTypeHandler).UpdateButtonsByType(SelectedPhraseListButtonType.ButtonTypeID);
                ((IButtonTypeHandler)buttonTypeHandler).UpdateButtonsByType(SelectedPhraseButtonType.ButtonTypeID);

            }
            
        }
    }
}
