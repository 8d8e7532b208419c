/*
 * Clears the selected phrase list and phrase in the shared handler by setting both to -1, the
 * value the delete commands treat as out of range. It then redraws the buttons that show lists and
 * the current selection.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    class DeselectPhraseCommand : PluginCommandClass<PhrasePlugin>
    {
        public const string CommandID = "{09009C3A-6D86-4ab2-A522-55BC437D320F}";

        public DeselectPhraseCommand()
            : base(CommandID, PhraseRes.DESELECT_PHRASE, PhraseRes.DESELECT_SELECTED_PHRASE, PhraseRes.PHRASES, PhraseRes.PhraseListCategory)
        {
        }

        public override void Execute(List<LanriNia.Communicator.PluginBase.IProperty> properties)
        {
            // Both indices are cleared before any redraw, so every button below reads the
            // deselected state.
            Document.Handler.SelectedPhraseList = -1;
            Document.Handler.SelectedPhrase = -1;

            // Scroll status buttons are not redrawn here, unlike in the delete commands.
            ButtonTypeHandler buttonTypeHandler = Document.DisplayDocument.Application.Tools.ButtonTypeHandler;
            ((IButtonTypeHandler)buttonTypeHandler).UpdateButtonsByType(PhraseListButtonType.ButtonTypeID);
            ((IButtonTypeHandler)buttonTypeHandler).UpdateButtonsByType("{18433AF0-F2B0-4b34-BD5A-F6BB5396F158}");
            ((IButtonTypeHandler)buttonTypeHandler).UpdateButtonsByType(SelectedPhraseListButtonType.ButtonTypeID);
            ((IButtonTypeHandler)buttonTypeHandler).UpdateButtonsByType(SelectedPhraseButtonType.ButtonTypeID);
        }
    }
}
