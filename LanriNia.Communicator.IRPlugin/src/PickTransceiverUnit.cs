/*
 * Modal OK/Cancel dialog that lists the document's connected transceiver units and lets the user
 * choose one. The current active unit is preselected when it is present in the list.
 */
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.IRPlugin
{
    public partial class PickTransceiverUnit : OKCancleDialog
    {
        /// <summary>
        /// The as-cast yields null when nothing is selected, which happens when there are no
        /// connected units.
        /// </summary>
        public TransceiverUnit SelectedUnit { get { return _transceiversComboBox.SelectedItem as TransceiverUnit; } }
        
        public PickTransceiverUnit(IRDocument document, TransceiverUnit currentActiveUnit)
        {
            InitializeComponent();
            
            _transceiversComboBox.Items.Clear();
            foreach (TransceiverUnit unit in document.Config.GetAllConnectedUnitsList())
            {
                _transceiversComboBox.Items.Add(unit);
            }

            // Leaves SelectedIndex at -1 when the current unit is null or missing from the list.
            _transceiversComboBox.SelectedItem = currentActiveUnit;

            // In that case the first unit is chosen; with an empty list nothing is selected.
            if ( _transceiversComboBox.Items.Count > 0 && _transceiversComboBox.SelectedIndex == -1 )
            {
                _transceiversComboBox.SelectedIndex = 0;
            }
        }
    }
}
