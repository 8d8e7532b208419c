/*
 * Shows device search results in a single-select details list and reports selection changes to its
 * owner. The owner calls SearchStarted to clear and disable the list, then AddItem for each found
 * device, then SearchFinished to re-enable the list and select the first row. Devices supporting
 * both HFP and MAP are inserted at the top, and the others are appended.
 */
using System.Windows.Forms;
using LanriNia.Communicator.GSM.BetulaEngine.Properties;
using Resources = LanriNia.Communicator.GSM.BetulaEngine.Properties.Resources;

namespace LanriNia.Communicator.GSM.BetulaEngine.Configure
{
    public partial class FoundDevicesUserControl : UserControl
    {
        private const int SupportColWidth = 300;
        /// <summary>
        /// False from SearchStarted until the first AddItem; SearchFinished uses it to choose
        /// between the no-devices text and the finished text.
        /// </summary>
        private bool _deviceFound;

        public FoundDevicesUserControl()
        {
            InitializeComponent();
            InitializeListView();
        }

        internal event SelectionChangedEventHandler SelectionChanged;

        public SearchAbleDevice SelectedDevice
        {
            get
            {
                if (_foundDevicesListView.SelectedItems.Count == 0)
                {
                    return null;
                }

                // The list holds the SearchAbleDevice objects themselves as items, so the
                // selection is cast back to that type.
                return (SearchAbleDevice)_foundDevicesListView.SelectedItems[0];
            }
        }

        public void AddItem(SearchAbleDevice foundDevice)
        {
            // The first device of a search clears whatever the list shows before adding.
            if (_deviceFound == false)
            {
                ClearList();
                _deviceFound = true;
            }

            if (foundDevice.ProfileSupport == PhoneProfileSupport.HfpAndMap)
            {
                // Only devices that are not HfpAndMap get their Text set from DeviceName here.
                _foundDevicesListView.Items.Insert(0, foundDevice);
            }
            else
            {
                foundDevice.Text = foundDevice.DeviceName;
                _foundDevicesListView.Items.Add(foundDevice);
            }
        }

        public void SearchFinished()
        {
            UseWaitCursor = false;

            if (_deviceFound == false)
            {
                _searchResultLabel.Text = Resources.DeviceSearchNoDevicesFound;
            }
            else
            {
                _searchResultLabel.Text = Resources.SearchFinished;
                EnableDisableControls(true);
                // Selecting row 0 picks an HfpAndMap device whenever one was found, because those
                // are inserted at index 0.
                if (_foundDevicesListView.Items.Count > 0)
                {
                    _foundDevicesListView.Focus();
                    _foundDevicesListView.Items[0].Selected = true;
                }
            }
        }

        public void SearchStarted()
        {
            _foundDevicesListView.SelectedItems.Clear();
            UseWaitCursor = true;
            _deviceFound = false;
            EnableDisableControls(false);
            ClearList();
            _searchResultLabel.Text = Resources.DeviceSearchWaitText;
        }

        private void ClearList()
        {
            _foundDevicesListView.Items.Clear();
        }

        private void EnableDisableControls(bool enable)
        {
            _foundDevicesListView.Enabled = enable;
        }

        private void InitializeListView()
        {
            _foundDevicesListView.Columns.Add(Resources.Name);
            // The widths come from the control width after InitializeComponent. For example, a
            // width of 500 gives the name column 200 and the support column 500 - 200 - 4 = 296.
            _foundDevicesListView.Columns[0].Width = _foundDevicesListView.Width - SupportColWidth;
            _foundDevicesListView.Columns.Add(Resources.Support);
            _foundDevicesListView.Columns[1].Width = _foundDevicesListView.Width - _foundDevicesListView.Columns[0].Width - 4;
            _foundDevicesListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        }

        private void OnSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Passes true when a row is selected and false when the selection became empty.
            SelectionChanged(SelectedDevice != null);
        }

        internal delegate void SelectionChangedEventHandler(bool itemSelected);
    }
}
