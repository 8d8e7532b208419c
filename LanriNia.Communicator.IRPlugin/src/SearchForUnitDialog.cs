/*
 * Modal dialog that looks for a unit of a given transceiver model on COM ports not already in use.
 * Load starts a timer, and each tick tries one port with ConnectAtPort and logs the outcome in the
 * list box. When a port connects, searching stops and a 500 ms timer closes the dialog with OK,
 * leaving the port number in ComPort. If every port fails, the dialog closes with Cancel. The
 * _isProcessingPort flag keeps ticks from overlapping while DoEvents pumps messages.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.Utilities.SerialPort;

namespace LanriNia.Communicator.IRPlugin
{
    public partial class SearchForUnitDialog : Form
    {
        #region Private Data Members

        /// <summary>
        /// Stays 0 unless a connection succeeds.
        /// </summary>
        private int _comPort;
        private List<string> _availablePorts;
        private ITransceiverModel _unit;
        private bool _isProcessingPort;
        /// <summary>
        /// Index into _availablePorts of the next port to try; it only moves forward.
        /// </summary>
        private int _portSearchIndex;

        #endregion

        #region Public Properties

        public int ComPort { get { return _comPort; } }

        #endregion

        #region Type Constructors

        public SearchForUnitDialog(ITransceiverModel unit, List<string> usedPorts)
        {
            InitializeComponent();

            _isProcessingPort = false;
            _portSearchIndex = 0;
            _comPort = 0;
            _unit = unit;
            _availablePorts = new List<string>();

            // Ports are excluded by exact name match against usedPorts; if all are excluded, the
            // first tick closes the dialog with Cancel.
            foreach ( string portName in CommPortEnumerator.Instance.GetPortNames() )
            {
                if ( !usedPorts.Contains(portName) )
                {
                    _availablePorts.Add(portName);
                }
            }
        }

        #endregion

        #region Private Methods

        private void AddTextToListBoxAndProcessEvents(string text)
        {
            _resultBox.Items.Add(text);
            // Pumping messages lets the new line paint before the possibly slow connect call, but
            // it can also dispatch timer ticks, which the processing flag guards against.
            Application.DoEvents();
        }

        private void RemoveLastTextInListBox()
        {
            if ( _resultBox.Items.Count > 0 )
            {
                _resultBox.Items.RemoveAt(_resultBox.Items.Count - 1);
            }
        }

        #endregion

        #region Event Handlers

        private void SearchForUnitDialog_Load_1(object sender, EventArgs e)
        {
            _searchLabel.Text = Properties.IRResources.Searching + " " + _unit.ModelInformation.ModelID + " " + Properties.IRResources.UnitPleaseWait;
            _searchTimer.Enabled = true;
        }

        private void _missionCompleteTimer_Tick(object sender, EventArgs e)
        {
            _missionCompleteTimer.Enabled = false;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _searchTimer_Tick(object sender, EventArgs e)
        {
            // A tick that arrives while a port is still being tried, or after success or cancel,
            // is ignored.
            if ( _isProcessingPort ) return;

            _isProcessingPort = true;

            if ( _portSearchIndex >= _availablePorts.Count )
            {
                DialogResult = DialogResult.Cancel;
                _searchTimer.Enabled = false;
                Close();
                return;
            }

            int portNumber = CommPortEnumerator.Instance.ExtractPortNumber(_availablePorts[_portSearchIndex]);
            AddTextToListBoxAndProcessEvents(Properties.IRResources.SearchingAtCOM + portNumber);

            // On success _isProcessingPort stays true and the search timer stops, so no further
            // port is tried.
            if ( _unit.ConnectAtPort(portNumber) )
            {
                RemoveLastTextInListBox();
                AddTextToListBoxAndProcessEvents(Properties.IRResources.UnitFoundOn + " " + _availablePorts[_portSearchIndex]);
                _comPort = portNumber;
                _searchTimer.Enabled = false;
                // The delay keeps the "found" line visible briefly before the dialog closes.
                _missionCompleteTimer.Enabled = true;
                return;
            }

            // Replaces the "searching" line with the result line, so each port ends with one
            // entry.
            RemoveLastTextInListBox();
            AddTextToListBoxAndProcessEvents(Properties.IRResources.UnitNotFoundOn + " " + _availablePorts[_portSearchIndex]);
            _portSearchIndex++;
            // Cleared only after the index moves on, so the next tick tries the next port.
            _isProcessingPort = false;
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            // Closing itself comes from the button's Cancel DialogResult; this only stops both
            // timers and sets the flag so any pending tick returns at once.
            _searchTimer.Enabled = false;
            _missionCompleteTimer.Enabled = false;
            _isProcessingPort = true;
        }

        #endregion
    }
}
