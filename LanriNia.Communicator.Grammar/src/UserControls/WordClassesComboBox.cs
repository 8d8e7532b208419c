/*
 * Combo box of WordClass items that displays each by its Name, with listing and selection left to
 * TypedComboBox.
 */
using LanriNia.Communicator.PluginUtilities.UserControls;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.UserControls
{
    class WordClassesComboBox : TypedComboBox<WordClass>
    {
        protected override string NameForItem(WordClass item)
        {
            return item.Name;
        }
    }
}
