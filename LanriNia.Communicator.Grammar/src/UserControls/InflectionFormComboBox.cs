/*
 * Combo box of InflectionForm items that displays each by its TranslatedName, the same name used
 * in the button setup text.
 */
using LanriNia.Communicator.PluginUtilities.UserControls;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.UserControls
{
    class InflectionFormComboBox : TypedComboBox<InflectionForm>
    {
        protected override string NameForItem(InflectionForm item)
        {
            return item.TranslatedName;
        }
    }
}
