/*
 * Combo box of Inflection items that displays each item by its Name, with listing and selection
 * left to TypedComboBox.
 */
using LanriNia.Communicator.PluginUtilities.UserControls;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.UserControls
{
    class InflectionComboBox : TypedComboBox<Inflection>
    {
        protected override string NameForItem(Inflection item)
        {
            return item.Name;
        }
    }


}
