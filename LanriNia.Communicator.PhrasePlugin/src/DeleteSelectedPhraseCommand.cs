/*
 * Removes the phrase that the shared handler marks as selected from the selected phrase list, then
 * keeps the phrase index inside the shortened list. After that it redraws the buttons showing
 * phrases, the selected phrase and scroll state. Nothing changes when the handler reports the
 * selection as invalid.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    class DeleteSelectedPhraseCommand : PluginCommandClass<PhrasePlugin>
    {
        public const string CommandID = "{57A4A496-61B7-4261-8E9D-ABACA9FCE396}";

        public DeleteSelectedPhraseCommand()
            : base(CommandID, PhraseRes.DELETE_PHRASE, PhraseRes.DELETE_SELECTED_PHRASE, PhraseRes.PHRASES, PhraseRes.SelectedPhraseCategory)
        {
        }

        public override void Execute(List<LanriNia.Communicator.PluginBase.IProperty> properties)
        {
            DisplayDocument doc = Document.DisplayDocument;
            PhraseListCollection phraseListCollection = doc.Application.ActiveUser.UserTools.PhraseListCollection;
            PhraseHandler handler = Document.Handler;

            // Both indices are read before the validity check. They are cast to short for the
            // collection calls below.
            int iPhrase = handler.SelectedPhrase;
            int iPhraseList = handler.SelectedPhraseList;

            if (handler.IsSelectionValid())
            {
                PhraseList phraseList = ((IPhraseListCollection)phraseListCollection).GetAt((short)iPhraseList);
                ((IPhraseList)phraseList).Remove((short)iPhrase);
                // Clamp to the last phrase: with three phrases and index 2 deleted, Count becomes
                // 2, so the selection moves to 1. Deleting the only phrase leaves -1.
                if (iPhrase >= ((IPhraseList)phraseList).Count)
                {
                    Document.Handler.SelectedPhrase = ((IPhraseList)phraseList).Count - 1;
                }

                // Redraws come after the removal and clamping, so the buttons read the new list
                // and index.
                ButtonTypeHandler buttonTypeHandler = doc.Application.Tools.ButtonTypeHandler;
                ((IButtonTypeHandler)buttonTypeHandler).UpdateButtonsByType("{18433AF0-F2B0-4b34-BD5A-F6BB5396F158}");
                ((IButtonTypeHandler)buttonTypeHandler).UpdateButtonsByType(SelectedPhraseButtonType.ButtonTypeID);
                ((IButtonTypeHandler)buttonTypeHandler).UpdateButtonsByType(PhraseScrollStatusButtonType.ButtonTypeID);

            }
        }
    }
}
