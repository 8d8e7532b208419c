/*
 * Probes COM ports 1 to 128 for a GSM phone, fills a ConnectedDevicesCollection that the embedded
 * control lists, and then closes on its own or waits for the user to choose. Control starts with
 * StartSearchTimer, which the designer enables at 200 ms. Its tick runs a basic DoSearch, may run
 * an extended DoSearch, and then calls EndSearch, which decides whether UnloadTimer closes the
 * dialog. Button clicks run inside the search loops through Application.DoEvents, so they reach
 * the loops only through the shared flags _cancel, _finished, _extendedSearchClicked and
 * _searchEnded. Callers use showDialog_Renamed, which turns the final flags into cancelled and
 * success results.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using LanriNia.Communicator.GSM.ATLib;
using LanriNia.Communicator.GSM.Properties;
using LanriNia.Communicator.GSM.Terminal;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMContracts.Utils;
using LanriNia.Communicator.IRPlugin;
using LanriNia.Communicator.Utilities.SerialPort;
using ComPortAvailability = LanriNia.Communicator.Utilities.SerialPort.ComPortAvailability;

namespace LanriNia.Communicator.GSM.Configure
{
    /// <summary>
    /// gets user to select a device which is physically connected.
    /// </summary>
    public partial class SearchForDeviceDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Selects which message UpdateStatusBar writes into the activity box.
        /// </summary>
        public enum Activity
        {
            NONE,
            CHECKING_AVAILABILITY,
            CHECKING_FOR_PHONE
        }

        /// <summary>
        /// EndSearch sets this as the UnloadTimer interval when it finds zero or one device, so the
        /// dialog closes itself two seconds after the search ends.
        /// </summary>
        private const int UnloadDelay = 2000; // ms
        /// <summary>
        /// Shown by connectedDevicesControl1 and read by callers through ConnectedDevices; DoSearch
        /// clears it at the start of every scan.
        /// </summary>
        private ConnectedDevicesCollection _connectedDevicesCollection = new ConnectedDevicesCollection();

        /// <summary>
        /// Set by the Cancel button, or by EndSearch when nothing was found. The search loops poll
        /// it after DoEvents, and showDialog_Renamed reports it as a cancelled search.
        /// </summary>
        private bool _cancel;
        /// <summary>
        /// Set when the form has closed, so a search loop still on the stack under DoEvents stops.
        /// It is reset at the start of showDialog_Renamed.
        /// </summary>
        private bool _finished;
        /// <summary>
        /// Set when the extended search is requested while the basic scan is running. The basic
        /// loop then breaks, and DoExtendedSearch returns true without asking the user.
        /// </summary>
        private bool _extendedSearchClicked;
        /// <summary>
        /// True when the dialog closed itself or through OK or Cancel handling. A close without it,
        /// such as the window's close box, counts as cancelled in showDialog_Renamed.
        /// </summary>
        private bool _activeUnload;
        /// <summary>
        /// Ports recorded during the current scan, either as unavailable or as holding a GSM
        /// device.
        /// </summary>
        private System.Collections.Generic.List<int> _probedPorts = new System.Collections.Generic.List<int>();
        /// <summary>
        /// True once EndSearch has run. The Cancel and extended-search buttons check it to tell a
        /// running scan from a finished one.
        /// </summary>
        private bool _searchEnded;

        /// <summary>
        /// Terminal for the port being probed. DoSearch creates one per available port, InnerBasic
        /// or InnerExtended disposes it, and FormClosed releases any that is still set.
        /// </summary>
        private LanriNia.Communicator.GSM.Terminal.ITerminal _terminal;

        public SearchForDeviceDialog()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();

            // Starts as Cancel, so any close that does not set OK explicitly reports Cancel.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Decides whether the extended scan runs after the basic one. If it was not requested and
        /// the basic scan found no device marked available, the getter shows a Yes/No box and
        /// returns the answer. With one or more devices found it returns false without asking.
        /// </summary>
        private bool DoExtendedSearch
        {
            get
            {
                var rv = false;

                if (false == _extendedSearchClicked)
                {
                    if (_connectedDevicesCollection.FilterAvailableAtLastProbe().Count == 0)
                    {
                        rv = AskToStartExtendedSearch();
                    }
                }
                else
                {
                    rv = _extendedSearchClicked;
                }

                return rv;
            }
        }
        #region Accessors

        /// <summary>
        /// set and read the active device model
        /// </summary>
        public ConnectedDevicesCollection ConnectedDevices
        {
            get
            {
                return _connectedDevicesCollection;
            }
            set
            {
                _connectedDevicesCollection = value;
                // Reassigning the control's collection refreshes the list; the same assignment
                // follows every Add in this class.
                this.connectedDevicesControl1.ConnectedDevices = this._connectedDevicesCollection;
            }
        }


        #endregion //Accessors

        /// <summary>
        /// Resets the flags so a reused dialog instance starts clean; OK stays disabled until
        /// EndSearch finds a device.
        /// </summary>
        private void SearchForDeviceDialog_Load(object sender, EventArgs e)
        {
            try
            {
                _activeUnload = false;
                _cancel = false;
                OKButton.Enabled = false;
                CancelButton_Renamed.Enabled = true;
                _probedPorts.Clear();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Cleanup
        /// </summary>
        private void CancelButton_Renamed_Click(object eventSender, EventArgs eventArgs)
        {
            try
            {
                // While a scan runs this only sets _cancel, and the loop closes the form at its
                // next check. After the scan has ended, nothing is polling the flag, so the form
                // closes here.
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                _cancel = true;

                if (_searchEnded == true)
                {
                    this._activeUnload = true;
                    this.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// tests to see if a model is available on any of the ports.
        /// </summary>
        private void ExtendedSearchButton_Click(object eventSender, EventArgs eventArgs)
        {
            try
            {
                // During the basic scan this only raises the flag. The loop breaks at the next
                // port, and StartSearchTimer_Tick then runs the extended scan.
                if (!_searchEnded)
                {
                    _extendedSearchClicked = true;
                }
                else//search has completed and now we need to do the extended search
                {
                    // After the scan has ended, this first undoes EndSearch, which also stops a
                    // pending auto-close, and then rescans every port in extended mode inside this
                    // click handler.
                    CancelEndSearch();
                    DoSearch(true); //extended search
                    // A cancel or close during the rescan has already begun closing the form, so
                    // EndSearch is skipped.
                    if (_cancel || _finished) return;

                    EndSearch();
                }
            }
            catch
            {
            }
        }

        private void StartSearchTimer_Tick(object eventSender, EventArgs eventArgs)
        {
            // Disabled first so the timer cannot tick again while the long DoEvents-driven scan
            // runs, which would start a second, nested scan.
            StartSearchTimer.Enabled = false;
            try
            {
                DoSearch(false);
            }
            catch
            {
            }
            // A cancel or close during the basic scan ends the sequence here, before the extended
            // question is asked.
            if (_cancel || _finished) return;

            // This getter may show a message box.
            if (DoExtendedSearch)
            {
                try
                {
                    DoSearch(true);
                }
                catch
                {
                }
            }
            if (_cancel || _finished) return;
            try
            {
                EndSearch();
            }
            catch
            {
            }
        }

        private void List1_SelectedIndexChanged(object eventSender, EventArgs eventArgs)
        {
        }

        private void OKButton_Click(object eventSender, EventArgs eventArgs)
        {
            try
            {
                _cancel = false;
                _activeUnload = true;
                DialogResult = System.Windows.Forms.DialogResult.OK;

                this.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fires UnloadDelay after EndSearch. The result is OK only if a port is selected.
        /// ExtractDeviceInfo selects the first GSM device it finds, so a single found device closes
        /// with OK, while zero devices close with Cancel.
        /// </summary>
        private void UnloadTimer_Tick(object eventSender, EventArgs eventArgs)
        {
            try
            {
                UnloadTimer.Enabled = false;

                if (_connectedDevicesCollection.SelectedPort > ConnectedDevicesCollection.NoPortSelected)
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
                // Disabled so no further clicks reach the dialog while it closes.
                this.Enabled = false;
                this._activeUnload = true;
                this.Close();
            }
            catch
            {
            }
        }

        private void List1_SelectedIndexChanged_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stops both timers so no tick runs on a closed form and releases any open terminal.
        /// _finished then makes a scan still running under DoEvents break out.
        /// </summary>
        private void SearchForDeviceDialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                UnloadTimer.Enabled = false;
                StartSearchTimer.Enabled = false;

                if (_terminal != null)
                {
                    _terminal.ClosePort();
                    _terminal.Dispose();
                }

                _finished = true;
            }
            catch
            {
            }
        }

        private void _StatusBar1_Panel1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes to the _activity text box; DoEvents repaints it so the text shows before the next
        /// blocking port operation.
        /// </summary>
        private void UpdateStatusBar(int port, Activity state)
        {
            switch (state)
            {
                case Activity.NONE:
                    _activity.Text = "";
                    break;
                case Activity.CHECKING_AVAILABILITY:
                    _activity.Text = String.Format(Resources.ProbingPort, port);
                    break;
                case Activity.CHECKING_FOR_PHONE:
                    _activity.Text = String.Format(Resources.PortFound, port);
                    break;
            }
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// With no device marked available, it sets _cancel and closes after 2 s. With exactly one,
        /// it enables OK and closes after 2 s with OK. With two or more, it enables OK and waits
        /// for the user to pick one.
        /// </summary>
        private void EndSearch()
        {
            if (_connectedDevicesCollection.FilterAvailableAtLastProbe().Count == 0)
            {
                _cancel = true;
                UnloadTimer.Interval = UnloadDelay;
                UnloadTimer.Enabled = true;

            }
            else if (_connectedDevicesCollection.FilterAvailableAtLastProbe().Count == 1)
            {
                _cancel = false;
                this.OKButton.Enabled = true;
                UnloadTimer.Interval = UnloadDelay;
                UnloadTimer.Enabled = true;
            }
            else
            {
                _cancel = false;
                this.OKButton.Enabled = true;
            }
            this._searchEnded = true;
        }

        /// <summary>
        /// Undoes EndSearch before a rescan: clears _cancel, stops any pending auto-close and
        /// disables OK until the new scan ends.
        /// </summary>
        private void CancelEndSearch()
        {
            _cancel = false;
            this.CancelButton_Renamed.Enabled = true;
            UnloadTimer.Enabled = false;
            this.OKButton.Enabled = false;
            _searchEnded = false;

        }

        /// <summary>
        /// Entry point for callers. Any leftover terminal is disposed before the modal dialog
        /// opens. Example: one phone found and the dialog closes itself, so _cancel is false and
        /// _activeUnload is true, giving cancelled false and success true. With no phone found,
        /// EndSearch set _cancel, giving cancelled true and success false.
        /// </summary>
        public void showDialog_Renamed(out bool bSearchCancelled, out bool bSuccessfull)
        {
            bSearchCancelled = false;
            bSuccessfull = false;
            try
            {
                _finished = false;
                if (_terminal != null)
                {
                    _terminal.Dispose();
                    _terminal = null;
                }
                ShowDialog();
                bSearchCancelled = _cancel || !_activeUnload;
                bSuccessfull = _connectedDevicesCollection.FilterAvailableAtLastProbe().Count > 0 && !_cancel;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each call rebuilds the list from scratch across ports 1 to 128. For an available port,
        /// the terminal is opened and the port is probed basically or extended. Ports that are
        /// missing or busy are listed without the available flag. Ports where the terminal cannot
        /// open are not listed.
        /// </summary>
        private void DoSearch(bool extended)
        {
            _probedPorts.Clear();
            _connectedDevicesCollection.Clear();
            foreach (ConnectedDeviceInformation cdi in _connectedDevicesCollection)
            {
                cdi.AvailableAtLastProbe = false;
            }
            this.connectedDevicesControl1.ConnectedDevices = this._connectedDevicesCollection;
            System.Windows.Forms.Application.DoEvents();
            // During the extended scan the extended-search button is replaced by the per-port
            // timeout progress bar.
            this._extendedSearchButton.Visible = !extended;
            this._progressExtendedSearch.Visible = extended;
            ResetExtendedSearchProgressBar(false);
            // The status strip bar follows the port number, so at port 64 it is half full.
            this.toolStripProgressBar1.Minimum = 1;
            this.toolStripProgressBar1.Maximum = 128;

            for (int port = 1; port <= 128; port++)
            {
                toolStripProgressBar1.Value = port;
                UpdateStatusBar(port, Activity.CHECKING_AVAILABILITY);
                ResetExtendedSearchProgressBar(false);
                System.Windows.Forms.Application.DoEvents();
                // The Cancel button sets _cancel during DoEvents; the loop then closes the form
                // and stops.
                if (_cancel)
                {
                    _activeUnload = true;
                    this.Close();
                    break;
                }
                // A basic scan abandons the remaining ports once the extended search is requested,
                // so the tick handler can start the extended scan.
                if (!extended && _extendedSearchClicked)
                {
                    break;
                }
                else
                {
                    if (_finished) break;
                }

                LanriNia.Communicator.Utilities.SerialPort.ComPortAvailability comPortAvailability =
                    LanriNia.Communicator.Utilities.SerialPort.CommPortEnumerator.Instance.GetComPortAvailability(port);

                ConnectedDeviceInformation info = new ConnectedDeviceInformation();
                info.Port = port;
                // Only ports that are present and free are opened and queried; the status line
                // switches to the checking message first.
                if (comPortAvailability == ComPortAvailability.FoundAndAvailable)
                {
                    this.UpdateStatusBar(port, Activity.CHECKING_FOR_PHONE);

                    _activity.Text = string.Format(Resources.ComPortSearchingForCellPhone, port);
                    // In extended mode, ports where GewaModel connects are skipped first; in both
                    // modes, ports where TiraModel connects are skipped. A skipped port is not
                    // listed and keeps its last status text.
                    if (extended)
                    {
                        GewaModel gewaModel = new GewaModel(false);
                        if (gewaModel.ConnectAtPort(port))
                        {
                            gewaModel.Disconnect();
                            continue;
                        }
                    }
                    TiraModel tiraModel = new TiraModel();
                    if (tiraModel.ConnectAtPort(port))
                    {
                        tiraModel.Disconnect();
                        continue;
                    }

                    // Timestamps around OpenPort become PortOpenTime in ExtractDeviceInfo if a GSM
                    // device answers.
                    _terminal = new SaxVB6Terminal();
                    DateTime beforeOpenPort = System.DateTime.Now;
                    bool openPortResult = _terminal.OpenPort(port);
                    DateTime afterOpenPort = System.DateTime.Now;
                    if (false == openPortResult)
                    {
                        _activity.Text = String.Format(Resources.ComPortUnableToOpen, port);
                    }
                    else
                    {
                        if (extended)
                        {
                            InnerExtended(port, info, ref beforeOpenPort, ref afterOpenPort);
                        }
                        else
                        {
                            InnerBasic(port, info, ref beforeOpenPort, ref afterOpenPort);
                        }
                    }

                }
                else if ((comPortAvailability == ComPortAvailability.NotFound) ||
                         (comPortAvailability == ComPortAvailability.FoundButUnavailable))
                {
                    // Added only if the port is not already listed, and AvailableAtLastProbe is
                    // not set for it.
                    _activity.Text = String.Format(Resources.ComPortFoundButUnavailable, port);
                    _probedPorts.Add(port);
                    if (!_connectedDevicesCollection.ContainsInformation(info.Port))
                    {
                        _connectedDevicesCollection.Add(info);
                        this.connectedDevicesControl1.ConnectedDevices = this._connectedDevicesCollection;
                    }
                }

                UpdateStatusBar(port, Activity.NONE);
            }

            // Releases a terminal still held when the loop ends, for example after a break.
            if (_terminal != null)
            {
                _terminal.ClosePort();
                _terminal = null;
            }
        }

        /// <summary>
        /// Retries EstablishCommunication until it succeeds or 30 s have passed. After each failed
        /// attempt it waits 30 × 100 ms, about 3 s, updating the progress bar and polling the
        /// flags, so about ten attempts fit before the deadline. Every path disposes the terminal
        /// and fills the bar.
        /// </summary>
        private void InnerExtended(int port, ConnectedDeviceInformation info, ref System.DateTime beforeOpenPort, ref System.DateTime afterOpenPort)
        {

            try
            {
                DateTime beforeEstablishCommunication = System.DateTime.Now;
                TimeSpan timeout = System.TimeSpan.FromSeconds(30);
                bool found = false;
                do
                {
                    _terminal.ClearOutput();
                    _terminal.ClearInput();
                    bool establishCommunicationResult = _terminal.EstablishCommunication();
                    System.DateTime afterEstablishCommunication = System.DateTime.Now;
                    if (!establishCommunicationResult)
                    {
                        // The deadline is checked only after a failed attempt; once passed, the
                        // port is listed as having no phone and the loop ends.
                        if ((beforeEstablishCommunication + timeout) <= System.DateTime.Now)
                        {
                            _activity.Text = String.Format(Resources.ComPortNoPhoneFound, port);
                            _connectedDevicesCollection.Add(info);
                            this.connectedDevicesControl1.ConnectedDevices = this._connectedDevicesCollection;
                            found = true;
                        }
                        else
                        {
                            for (int i = 0; i < 30; i++)
                            {
                                FormTimerThreading.Delay(TimeSpan.FromMilliseconds(100));
                                UpdateExtendedSearchProgressBar(beforeEstablishCommunication, beforeEstablishCommunication + timeout);
                                System.Windows.Forms.Application.DoEvents();
                                if (_cancel)
                                {
                                    // Hiding the form and throwing leaves both loops at once. The
                                    // catch lists the port, and DoSearch then sees _cancel and
                                    // closes the form.
                                    this.Hide();
                                    throw new System.Exception();
                                }
                                else if (_finished)
                                {
                                    throw new System.Exception();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Success hands the timestamps on so ExtractDeviceInfo can record open and
                        // response times.
                        this.ExtractDeviceInfo(port, info, ref beforeOpenPort, ref afterOpenPort, ref beforeEstablishCommunication, ref afterEstablishCommunication);
                        found = true;
                    }
                }
                while (!found);
            }
            catch (System.Exception)
            {
                // Reached through cancel, close, or any failure during the exchange; the
                // ContainsInformation check prevents a second entry for this port.
                _activity.Text = String.Format(Resources.ComPortNoPhoneFound, port);
                if (!_connectedDevicesCollection.ContainsInformation(info.Port))
                {
                    _connectedDevicesCollection.Add(info);
                    this.connectedDevicesControl1.ConnectedDevices = this._connectedDevicesCollection;
                }
            }
            _terminal.ClearInput();
            _terminal.ClearOutput();
            _terminal.Dispose();
            _terminal = null;
            ResetExtendedSearchProgressBar(true);
        }

        /// <summary>
        /// Makes a single attempt to talk to the device. A failed attempt or an exception lists the
        /// port as having no phone, and the terminal is disposed either way.
        /// </summary>
        private void InnerBasic(int port, ConnectedDeviceInformation info, ref System.DateTime beforeOpenPort, ref System.DateTime afterOpenPort)
        {
            try
            {
                DateTime beforeEstablishCommunication = System.DateTime.Now;
                bool establishCommunicationResult = _terminal.EstablishCommunication();
                DateTime afterEstablishCommunication = System.DateTime.Now;
                if (!establishCommunicationResult)
                {
                    _activity.Text = String.Format(Resources.ComPortNoPhoneFound, port);
                    _connectedDevicesCollection.Add(info);
                    this.connectedDevicesControl1.ConnectedDevices = this._connectedDevicesCollection;
                }
                else
                {
                    ExtractDeviceInfo(port, info, ref beforeOpenPort, ref afterOpenPort, ref beforeEstablishCommunication, ref afterEstablishCommunication);
                }
            }
            catch (System.Exception)
            {
                _activity.Text = String.Format(Resources.ComPortNoPhoneFound, port);
                if (!_connectedDevicesCollection.ContainsInformation(info.Port))
                {
                    _connectedDevicesCollection.Add(info);
                    this.connectedDevicesControl1.ConnectedDevices = this._connectedDevicesCollection;
                }
            }
            _terminal.Dispose();
            _terminal = null;
        }

        /// <summary>
        /// The capabilities response decides whether this is a GSM device. Manufacturer and model
        /// queries are unguarded, so their exceptions reach the caller's catch. IMSI and serial
        /// number are optional and fall back to empty strings.
        /// </summary>
        private void ExtractDeviceInfo(int port, ConnectedDeviceInformation info, ref DateTime beforeOpenPort, ref DateTime afterOpenPort, ref DateTime beforeEstablishCommunication, ref DateTime afterEstablishCommunication)
        {
            _terminal.ClearInput();
            _terminal.ClearOutput();
            RequestCompleteCapabilitiesListCommand requestCompleteCapabilitiesListCommand = ATCommandFactory.Instance.GenerateRequestCompleteCapabilitiesListCommand();
            ATCommand<RequestCompleteCapabilitiesListResponse>.Output requestCompleteCapabilitiesListResult = requestCompleteCapabilitiesListCommand.Execute(_terminal);
            if (requestCompleteCapabilitiesListResult.Response.HasGSMCapabilities)
            {

                info.LastDateProbed = System.DateTime.Now;
                info.PortOpenTime = afterOpenPort.Subtract(beforeOpenPort);
                // Example: EstablishCommunication took from 10.0 s to 10.4 s, so ATResponseTime is
                // 0.4 s.
                info.ATResponseTime = afterEstablishCommunication.Subtract(beforeEstablishCommunication);

                ATCommand<RequestManufacturerIdentificationResponse>.Output requestManufacturerResult = this.RequestManufacturer();
                info.Manufacturer = requestManufacturerResult.Response.Manufacturer;

                RequestModelIdentificationCommand requestModelIdentificationCommand = ATCommandFactory.Instance.GenerateRequestModelIdentificationCommand();
                ATCommand<RequestModelIdentificationResponse>.Output requestModelIdentificationResult = requestModelIdentificationCommand.Execute(_terminal);
                info.Model = requestModelIdentificationResult.Response.Model;

                try
                {
                    RequestInternationalMobileSubscriberIdentityCommand requestInternationalMobileSubscriberIdentityCommand = new RequestInternationalMobileSubscriberIdentityCommand();
                    ATCommand<RequestInternationalMobileSubscriberIdentityResponse>.Output requestInternationalMobileSubscriberIdentityResult = requestInternationalMobileSubscriberIdentityCommand.Execute(_terminal);
                    info.SubscriberIdentity = requestInternationalMobileSubscriberIdentityResult.Response.ID;
                }
                catch (Exception) { info.SubscriberIdentity = ""; }

                try
                {
                    RequestProductSerialNumberIdentificationCommand requestProductSerialNumberIdentificationCommand = new RequestProductSerialNumberIdentificationCommand();
                    ATCommand<RequestProductSerialNumberIdentificationResponse>.Output requestProductSerialNumberIdentificationResult = requestProductSerialNumberIdentificationCommand.Execute(_terminal);
                    info.IMEINumber = requestProductSerialNumberIdentificationResult.Response.SerialNumber;
                }
                catch (Exception)
                {
                    info.IMEINumber = "";
                }

                _activity.Text = String.Format(Resources.ComPortPhoneManufacturerAndModel, port, info.Manufacturer, info.Model);
                info.AvailableAtLastProbe = true;
                _connectedDevicesCollection.Add(info);
                // Only the first available device becomes selected. Example: phones on ports 3 and
                // 7 give SelectedPort 3, which the user can still change before pressing OK.
                if (_connectedDevicesCollection.FilterAvailableAtLastProbe().Count == 1)
                {
                    _connectedDevicesCollection.SelectedPort = port;
                }
                this.connectedDevicesControl1.ConnectedDevices = this._connectedDevicesCollection;
                // Only ports holding a GSM device get here, and each is recorded in _probedPorts.
                _probedPorts.Add(port);
            }
            else
            {
                // The port answered but lacks GSM capabilities, so it is listed without the
                // available flag.
                _activity.Text = String.Format(Resources.ComPortNoPhoneFound, port);
                _connectedDevicesCollection.Add(info);
                this.connectedDevicesControl1.ConnectedDevices = this._connectedDevicesCollection;
            }
        }

        /// <summary>
        /// Runs the manufacturer identification command on the current terminal and returns its
        /// output; it needs _terminal to be open.
        /// </summary>
        private LanriNia.Communicator.GSM.ATLib.ATCommand<RequestManufacturerIdentificationResponse>.Output RequestManufacturer()
        {
            RequestManufacturerIdentifictaionCommand requestManufacturerIdentifictaionCommand = ATCommandFactory.Instance.GenerateRequestManufacturerIdentificationCommand();
            LanriNia.Communicator.GSM.ATLib.ATCommand<RequestManufacturerIdentificationResponse>.Output requestManufacturerResult = requestManufacturerIdentifictaionCommand.Execute(_terminal);
            return requestManufacturerResult;
        }

        /// <summary>
        /// Shows a modal Yes/No box; only Yes returns true.
        /// </summary>
        private bool AskToStartExtendedSearch()
        {
            return (System.Windows.Forms.DialogResult.Yes == System.Windows.Forms.MessageBox.Show(Resources.AskToDoExtendedSearch, Resources.ExtendedSearchCaption, System.Windows.Forms.MessageBoxButtons.YesNo));
        }

        /// <summary>
        /// true fills the extended progress bar, and false empties it; DoSearch empties it before
        /// each port.
        /// </summary>
        private void ResetExtendedSearchProgressBar(bool full)
        {
            if (full)
            {
                this._progressExtendedSearch.Value = this._progressExtendedSearch.Maximum;
            }
            else
            {
                this._progressExtendedSearch.Value = this._progressExtendedSearch.Minimum;
            }

        }

        /// <summary>
        /// Shows the elapsed share of the connection timeout as a percentage. Example: a 30 s
        /// window with 12 s elapsed gives 12 × 100 / 30 = 40. At or past the deadline it is set to
        /// exactly 100, so the bar's range must cover 0 to 100.
        /// </summary>
        private void UpdateExtendedSearchProgressBar(System.DateTime startOfConnectionTimeStamp, System.DateTime giveUpConnectionTimeStamp)
        {
            int percent = 0;
            if (System.DateTime.Now >= giveUpConnectionTimeStamp)
            {
                percent = 100;
            }
            else
            {
                System.TimeSpan totalTimeSpan = giveUpConnectionTimeStamp.Subtract(startOfConnectionTimeStamp);
                System.TimeSpan actualTimeSpan = System.DateTime.Now.Subtract(startOfConnectionTimeStamp);

                percent = (int)((actualTimeSpan.Ticks * 100) / totalTimeSpan.Ticks);
            }
            this._progressExtendedSearch.Value = percent;
        }
    }
}
