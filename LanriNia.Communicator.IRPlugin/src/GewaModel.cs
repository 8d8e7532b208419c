using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LanriNia.Communicator.IRPlugin.TransceiverModels.Gewa3;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.IRPlugin
{
    /// <summary>
    /// Model implementation class for Gewa Infrared Transceiver.
    /// </summary>
    [
        ComVisible(true),
        Guid("05EE317F-1CAF-4421-A78F-78A7C8BBDF80"),
    ]
    public class GewaModel : ITransceiverModel
    {
        #region Fields

        /// <summary>
        /// Stores information about model (what capabilities it supports etc.).
        /// </summary>
        private readonly ITransceiverModelInformation _modelInfo = new GewaModelInformation();

        /// <summary>
        /// Provides access to an installed Gewa Infrared Transceiver.
        /// </summary>
        private readonly GewaSerialCommunication _gewaSerial = new GewaSerialCommunication("Gewa");

        /// <summary>
        /// When transceiver is sending signal constantly this flag is set.
        /// </summary>
        private bool _sendingConstantly;

        /// <summary>
        /// Used for generating random level and button values.
        /// </summary>
        private readonly Random _rnd = new Random();

        /// <summary>
        /// Tracks which level/button memory slots hold which signals; persisted through
        /// SaveSettings.
        /// </summary>
        GewaMemorySaver _memoryOrganizer;
        /// <summary>
        /// Built-in units with raw send bypass memory slots entirely.
        /// </summary>
        private bool _isBuiltin;
        /// <summary>
        /// Remembered so reconnection after a device arrival can reuse the port; 0 means none.
        /// </summary>
        private int _lastUsedComPort;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="GewaModel"/> class.
        /// </summary>
        public GewaModel() : this (true)
        {
        }

        /// <summary>
        /// The memory index is stored under the shared application data folder in "Infrared".
        /// </summary>
        public GewaModel(bool isBuiltin)
        {
            _isBuiltin = isBuiltin;

            var infraredIndexFilePath = Path.Combine(ApplicationPaths.Instance.CommonApplicationData, "Infrared");
            _memoryOrganizer = new GewaMemorySaver(infraredIndexFilePath, _gewaSerial);
        }
        #endregion

        #region ITransceiverModel implementatin
        /// <summary>
        /// Starts logging communication with transceiver to given file.
        /// </summary>
        /// <param name="fileName">Name of the file to log to.</param>
        public void SetLogFilename(string fileName)
        {
            _gewaSerial.EnableLogging(fileName);
        }

        /// <summary>
        /// Saves current settings: offset, machines and sliders.
        /// </summary>
        public void SaveSettings()
        {
            if (_memoryOrganizer != null)
            {
                _memoryOrganizer.Save();
            }
        }

        /// <summary>
        /// Gets <see cref="ITransceiverModelInformation"/> instance holding information about Gewa Transceiver.
        /// </summary>
        /// <value>model information</value>
        public ITransceiverModelInformation ModelInformation
        {
            get { return _modelInfo; }
        }

        /// <summary>
        /// Tells Gewa Transceiver to wait for infrared signal.
        /// </summary>
        /// <returns>received infrared signal</returns>
        public IRSignal Learn(bool enableTimeout)
        {
            return Learn(enableTimeout, false, Rectangle.Empty, null, null);
        }

        /// <summary>
        /// Tells Gewa Transceiver to wait for infrared signal and uses modified Ui.
        /// </summary>
        public IRSignal CompassLearn(int uiX, int uiY, int uiWidth, int uiHeight, string pressMessage, string releaseMessage)
        {
            return Learn(true, true,
                new Rectangle(uiX, uiY, uiWidth, uiHeight), pressMessage, releaseMessage); 
        }

        /// <summary>
        /// Sends given infrared signal.
        /// </summary>
        /// <param name="signal">infrared signal to send</param>
        /// <param name="repeatCount">stores amount of repetitions of given infrared signal to send
        /// . If it is set to zero then this method sends signal infinitely until StopSending method is called</param>
        public void Send(IRSignal signal, int repeatCount)
        {
            // Zero means send until StopSending; the instance registers itself as the document's
            // constant sender.
            if (repeatCount == 0)
            {
                _sendingConstantly = true;
                IRDocument.ConstantlySender = this;
            }

            //if built-in TIRA-2 and support raw send use it first!
            if (_isBuiltin && _gewaSerial.SupportsRawSend)
            {
                // Convert.ToByte throws for counts above 255 or below 0.
                _gewaSerial.SendRawSignal(signal, Convert.ToByte(repeatCount));
            }
            else
            {
                IRSignal memoryUsed;

                // False means the signal is not yet in device memory; memoryUsed is the slot
                // chosen for storing it.
                if (!_memoryOrganizer.GetLocationToUse(signal, out memoryUsed))
                {
                    MetricsManager.LogIRGewaSignalStores();
                    // Values[0] is the level and Values[1] the button of the slot.
                    if (_gewaSerial.SendPureSignal(signal, Convert.ToByte(repeatCount),
                                                   int.Parse(memoryUsed.Values[0]), memoryUsed.Values[1]) ==
                        GewaSerialCommunication.GewaErrors.GW_OK)
                    {
                        _memoryOrganizer.SetLocation(signal, memoryUsed);
                    }
                        //problem => device doesn't store this signal => don't try to store it again
                    else
                    {
                        // Freeing the slot on failure keeps the index from pointing at a signal
                        // the device never stored.
                        _memoryOrganizer.ResetLocation(memoryUsed);
                    }
                }
                else
                {
                    if (
                        _gewaSerial.PressGewaButton(int.Parse(memoryUsed.Values[0]), memoryUsed.Values[1],
                                                    Convert.ToByte(repeatCount)) == GewaSerialCommunication.GewaErrors.GW_OK)
                    {
                        _memoryOrganizer.SetLocation(signal, memoryUsed);
                    }
                }
            }
            // Stops unless this instance is the registered constant sender; with a repeat count
            // this ends the send at once.
            if (IRDocument.ConstantlySender == null)
            {
                StopSending();
            }
        }

        /// <summary>
        /// Connects to this model at the specified port name.
        /// </summary>
        /// <param name="port">port number to connect to</param>
        /// <returns>
        ///   <value>true</value> if device installed at the specified port is Gewa Infrared Transceiver
        ///   otherwise <value>false</value>. </returns>
        public bool ConnectAtPort(int port)
        {
            // Port 0 is treated as no port and is not remembered.
            if (port == 0)
            {
                return false;
            }
            _lastUsedComPort = port;
            return _gewaSerial.Connect(port);
        }

        /// <summary>
        /// Downloads memory of Gewa Transceiver.
        /// </summary>
        /// <param name="waitForDownload">if set to <value>true</value> then this method acts synchronously i.e. does not return until
        /// download is finished</param>
        /// <returns>
        ///   <value>true</value> if download succeeded otherwise <value>false</value>
        /// </returns>
        public bool DownloadMemory(bool waitForDownload)
        {
            if (_isBuiltin && _gewaSerial.SupportsRawSend)
            {
                // Raw-send built-in units need no memory download.
                return true;
            }

            return _memoryOrganizer.Init(waitForDownload);
        }

        /// <summary>
        /// Determines whether this instance is connected.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </returns>
        public bool IsConnected()
        {
            return _gewaSerial.IsConnected;
        }

        /// <summary>
        /// Disconnects this instance.
        /// </summary>
        public void Disconnect()
        {
            _gewaSerial.Disconect();
        }

        /// <summary>
        /// Gets a <see cref="bool"/> indicating whether this model supports buttons
        /// stored on board.
        /// </summary>
        /// <value>
        /// <c>true</c> if this model supports buttons stored on board; otherwise, <c>false</c>.
        /// </value>
        public bool SupportsOnBoardStorage { get { return true; } }

        /// <summary>
        /// Stops infrared transceiver from sending.
        /// </summary>
        public void StopSending()
        {
            if (_sendingConstantly)
            {
                _gewaSerial.SendStopSignalWhileSending();
                _sendingConstantly = false;
                IRDocument.ConstantlySender = null;
            }
        }

        /// <summary>
        /// Show configuration dialog for device.
        /// </summary>
        public void ConfigureDevice()
        {
            var frm = new ManageGewaDialog(_gewaSerial);
            frm.ShowDialog();
        }

        /// <summary>
        /// Sends infrared signal from a user interface unit.
        /// </summary>
        /// <param name="signal">infrared signal to send</param>
        /// <param name="repeatCount">stores amount of repetitions of given infrared signal to send.
        /// If it is set to zero then this method sends signal infinitely until StopSending method is called</param>
        public void SendFromUnit(IRSignal signal, int repeatCount)
        {
            // Signals from other models are ignored.
            if (signal.ModelID.Equals(_modelInfo.ModelID))
            {
                // Negative counts are normalized to 0, i.e. continuous sending.
                if (repeatCount <= 0)
                {
                    _sendingConstantly = true;
                    repeatCount = 0;
                    IRDocument.ConstantlySender = this;
                }
                _gewaSerial.PressGewaButton(int.Parse(signal.Values[0]), signal.Values[1], Convert.ToByte(repeatCount));
                if (IRDocument.ConstantlySender == null)
                {
                    StopSending();
                }
            }
        }

        /// <summary>
        /// Gets location specific for this model. Returned location can be either level where signal is stored or
        /// level where signal is stored and button which should be pressed to send signal.
        /// Exact format of location is implementation dependent.
        /// </summary>
        /// <param name="downloadPureSignal">if set to <value>false</value> only information about
        /// button and level is downloaded from transceiver, if set to <value>true</value> pure signal
        /// is downloaded in addition to button and level (if present)</param>
        /// <param name="previous">
        ///   if available contains previous value of location and after calling this method it contains new value of location
        /// </param>
        public void GetButtonLocation(bool downloadPureSignal, ref IRSignal previous)
        {
            var frm = new GewaOnBoardButton(_modelInfo.ModelID, _gewaSerial, downloadPureSignal);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                previous = frm.Signal;
            }
        }

        /// <summary>
        /// Returns single line containing number of a button and a level.
        /// </summary>
        /// <param name="signal"> represents signal for which you want to get memory location</param>
        /// <returns>single line containing number of a button and a level</returns>
        public string GetMemoryDescription(IRSignal signal)
        {
            if (signal.Values.Count >= 2)
            {
                // Stored levels are 0-based; example "2","A" is described as "3, A".
                int level = (int.Parse(signal.Values[0]) + 1);
                string button = signal.Values[1];
                return level.ToString() + ", " + button;
            }

            return "";
        }

        /// <summary>
        /// Gets the hardware info.
        /// </summary>
        public string GetHardwareInfo()
        {
            return _gewaSerial.ProductName + " " + _gewaSerial.Version;
        }
        #endregion

        /// <summary>
        /// Gets the buttons.
        /// </summary>
        internal string[] GetButtons()
        {
            // Sixteen button names per level; the order here differs from the one used for random
            // selection in Learn.
            return new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "A", "B", "C", "D", "*", "#" };
        }

        /// <summary>
        /// Gets the levels.
        /// </summary>
        internal int[] GetLevels()
        {
            // Levels returned are 1-based, e.g. 4 levels give 1,2,3,4.
            int[] levels = new int[_gewaSerial.NumberOfLevels];
            for (int i = 0; i < levels.Length; i++)
            {
                levels[i] = i + 1;
            }
            return levels;
        }

        public void PressGewaButton(int level, string button, byte repetitions)
        {
            _gewaSerial.PressGewaButton(level, button, repetitions);
        }

        public void SendStopSignalWhileSending()
        {
            _gewaSerial.SendStopSignalWhileSending();
        }

        internal void CheckConnectionAfterDeviceChange(bool removal)
        {
            if (removal)
            {
                // On removal, only an initialized connection is probed; an unanswered version
                // request disconnects.
                if (_gewaSerial.IsConnected && _gewaSerial.CurrentState == GewaSerialCommunication.GewaStates.GP3_IDLE)
                {
                    // if it's not Gewa
                    if (_gewaSerial.RequestVersion() == "No connection")
                    {
                        Disconnect();
                    }
                }
            }
            else
            {
                // On arrival, reconnects to the last port if currently disconnected.
                if (_lastUsedComPort != 0 && !_gewaSerial.IsConnected)
                {
                    ConnectAtPort(_lastUsedComPort);
                }
            }
        }

        internal IRSignal Learn(bool enableTimeout, bool minimalUi, Rectangle uiRect, string pressMessage,
                               string releaseMessage)
        {
            //even with raw memory send the button location can be used by send command so it's necesary to generate unique location
            IRSignal memoryLocation;
            int level;
            string button;

            if (_isBuiltin && _gewaSerial.SupportsRawSend)
            {
                memoryLocation = null;

                // Raw-send units still get a random level/button so send commands have a location
                // to refer to.
                level = _rnd.Next(_gewaSerial.NumberOfLevels);
                button = "1234567890*#ABCD"[_rnd.Next(16)].ToString();
            }
            else
            {
                memoryLocation = _memoryOrganizer.GetLocationForNew();
                level = int.Parse(memoryLocation.Values[0]);
                button = memoryLocation.Values[1];
            }

            var frm = new LearnGewaDialog(_gewaSerial, true, level, button,
                _isBuiltin, enableTimeout,
                minimalUi, uiRect, pressMessage, releaseMessage);
            if (frm.ShowDialog() == DialogResult.OK && frm.Signal != null && frm.Signal.Values != null &&
                frm.Signal.Values.Count > 0)
            {
                // Only memory-backed units record the slot; raw-send units have no memoryLocation.
                if (!_isBuiltin || !_gewaSerial.SupportsRawSend)
                {
                    _memoryOrganizer.SetLocation(frm.Signal, memoryLocation);
                }
                return frm.Signal;
            }

            // Cancel or an empty result returns an empty signal for this model, never null.
            return new IRSignal(_modelInfo.ModelID);
        }
    }
}
