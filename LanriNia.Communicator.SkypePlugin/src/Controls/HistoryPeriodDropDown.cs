/*
 * A typed combo box listing the history periods. Both the items and their display names come from
 * SetHistoryPeriodAction.PERIODS, so they stay in step with the command's details text.
 */
using LanriNia.Communicator.PluginUtilities.UserControls;
using LanriNia.Communicator.SkypePlugin.ButtonProperties;
using LanriNia.Communicator.SkypePlugin.Commands;

namespace LanriNia.Communicator.SkypePlugin.Controls {
    public class HistoryPeriodDropDown : TypedComboBox<HistoryPeriod> {
        public HistoryPeriodDropDown() {
            Items = SetHistoryPeriodAction.PERIODS.Keys;
        }

        /// <summary>
        /// Indexing throws for a period missing from PERIODS.
        /// </summary>
        protected override string NameForItem(HistoryPeriod item) {
            return SetHistoryPeriodAction.PERIODS[item];
        }
    }
}
