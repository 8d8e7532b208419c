/*
 * Sealed combo box of LanguageGrammar items that displays each by its Name through the
 * TypedComboBox base.
 */
using LanriNia.Communicator.PluginUtilities.UserControls;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.UserControls
{
    sealed class LanguageGrammarsComboBox : TypedComboBox<LanguageGrammar>
    {
        protected override string NameForItem(LanguageGrammar item)
        {
            return item.Name;
        }
    }
}
