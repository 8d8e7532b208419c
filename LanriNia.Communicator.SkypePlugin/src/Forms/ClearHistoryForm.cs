/*
 * A command dialog with one check box that chooses whether the history of all contacts is cleared.
 * It starts from the given value, and the property reads the box live.
 */
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.SkypePlugin.Forms {
    public partial class ClearHistoryForm : CommandDialog {
        public ClearHistoryForm(bool clearAll) {
            InitializeComponent();
            _clearAll.Checked = clearAll;
        }

        public bool IsClearAllContactsHistory { get { return _clearAll.Checked; } }
    }
}
