/*
 * Drives a Tira infrared transceiver through native Tira2.dll calls: it opens a serial port,
 * captures IR codes through TiraLearnDialog and transmits codes stored as Base64 text. Learn,
 * Send, ConnectAtPort and the private port and send helpers call tira_init on demand and record
 * that in _initiated. _isPortOpen and _isCapturing track port and capture state and gate the
 * capture and transmit calls. Learned bytes become one Base64 value of an IRSignal, and Send
 * decodes that value back into bytes for tira_transmit. Several interface members are empty or
 * return defaults.
 */
using System;
using System.Runtime.InteropServices;
using LanriNia.Communicator.IRPlugin.Properties;
using System.Diagnostics;
using System.Windows.Forms;

namespace LanriNia.Communicator.IRPlugin
{
    public class TiraModel : ITransceiverModel
    {
        /// <summary>
        /// Max IR data length as defined by Tira documentation.
        /// </summary>
        public const int MAX_IR_DATA_LENGTH = 10000;

        /// <summary>
        /// One-based COM number; the default constructor uses 3, and ClosePort resets it to 0.
        /// </summary>
        private int _comPort;
        private bool _isCapturing;
        private bool _isPortOpen;
        private bool _initiated;
        /// <summary>
        /// Static, so the latest SetLogFilename call on any instance replaces the writer that every
        /// instance with logging enabled writes to.
        /// </summary>
        public static TextWriterTraceListener LoggListener;
        private bool _loggEnabled;

        public TiraModel()
        {
            _comPort = 3;
            _isCapturing = false;
            _isPortOpen = false;
        }

        public TiraModel(Int32 comPort)
        {
            _comPort = comPort;
            _isCapturing = false;
            _isPortOpen = false;
        }

        /// <summary>
        /// The finalizer releases the port and stops the transceiver even when Disconnect was never
        /// called.
        /// </summary>
        ~TiraModel()
        {
            if (_isPortOpen) ClosePort();
            TiraDll.tira_stop();
        }

        public ITransceiverModelInformation ModelInformation
        {
            get { return _modelInfo; }
        }

        private ITransceiverModelInformation _modelInfo
            = new TiraModelInformation();

        #region Public Methods

        public Int32 ComPort
        {
            get { return _comPort; }
            set { _comPort = value; }
        }

        public bool IsCapturing
        {
            get { return _isCapturing; }
            set { _isCapturing = value; }
        }

        public bool PortOpen
        {
            get { return _isPortOpen; }
            set { _isPortOpen = value; }
        }

        public void SetLogFilename(string fileName)
        {
            LoggListener = new TextWriterTraceListener(fileName);
            _loggEnabled = true;
        }

        /// <summary>
        /// Status of the most recent tira_init or tira_start call; zero means success.
        /// </summary>
        private Int32 _result = -1;

        /// <summary>
        /// Capture only begins if a port was opened earlier through ConnectAtPort, because
        /// StartCapture requires PortOpen; without that, the dialog polls until it is cancelled or
        /// times out. A failed tira_init, a capture already in progress or a cancelled dialog each
        /// yield an IRSignal with no values rather than null.
        /// </summary>
        public IRSignal Learn(bool enableTimeout)
        {
            if (!_initiated)
            {
                _result = TiraDll.tira_init();
                if (_result != 0) return new IRSignal(_modelInfo.ModelID);
                _initiated = true;
            }
            var signal = new IRSignal(_modelInfo.ModelID);
            if (!IsCapturing)
            {
                var learnDialog = new TiraLearnDialog(this, enableTimeout);
                var result = learnDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    signal.AddValue(learnDialog.IrData);
                }
                else
                {
                    // Cleared so that a later Learn call is not skipped by the IsCapturing check
                    // above.
                    IsCapturing = false;
                }
            }
            return signal;
        }

        public IRSignal CompassLearn(int uiX, int uiY, int uiWidth, int uiHeight, string pressMessage, string releaseMessage)
        {
            return null;
        }

        public void Send(IRSignal signal, Int32 repeatCount)
        {
            // Only the first value is transmitted; a signal without values sends nothing.
            if (signal.Values.Count == 0) return;
            if (!_initiated)
            {
                _result = TiraDll.tira_init();
                if (_result != 0) return;
                _initiated = true;
            }
            SendSignalString(repeatCount, signal.Values[0]);
        }

        /// <summary>
        /// Asking for the port that is already open returns true without touching the device. For a
        /// different port, ClosePort runs first and also clears _initiated, so OpenPort
        /// re-initialises the library before starting the new port.
        /// </summary>
        public bool ConnectAtPort(int port)
        {
            if (!_initiated)
            {
                _result = TiraDll.tira_init();
                if (_result != 0) return false;
                _initiated = true;
            }
            if (_isPortOpen)
            {
                if (port == _comPort)
                {
                    LoggString("Opening an already open port");
                    return true;
                }
                ClosePort();
                LoggString("Opening other port then currently opened");
                return OpenPort(port);
            }
            return OpenPort(port);
        }

        public bool IsConnected()
        {
            return _isPortOpen;
        }

        public void Disconnect()
        {
            ClosePort();
        }
        public void StopSending()
        {
        }

        public void ConfigureDevice()
        {
        }


        public void SendFromUnit(IRSignal signal, int repeatCount)
        {
            return; // not used by this model.
        }


        public void GetButtonLocation(bool downloadPureSignal, ref IRSignal previous)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void SaveSettings()
        {
        }
        #endregion

        #region Private Methods
        private bool OpenPort(int comPort)
        {
            if (!_initiated)
            {
                _result = TiraDll.tira_init();
                if (_result != 0)
                {
                    LoggString("Opening port: coudn't initialize");
                    return false;
                }
                _initiated = true;
            }

            // The DLL takes a zero-based port ID, so COM3 becomes tira_start(2). Port state is
            // only recorded after tira_start returns 0.
            _result = TiraDll.tira_start(comPort - 1);
            if (_result != 0)
            {
                LoggString("tira_start(" + (comPort - 1) + ") failed");
                return false;
            }
            _isPortOpen = true;
            _comPort = comPort;
            return true;
        }

        /// <summary>
        /// Stops the transceiver and resets the port, capture and initialisation flags, so the next
        /// call that needs the library runs tira_init again. If the library is not initialised it
        /// is initialised first; with no open port the method then returns without stopping
        /// anything.
        /// </summary>
        private void ClosePort()
        {
            if (!_initiated)
            {
                _result = TiraDll.tira_init();
                if (_result != 0) return;
                _initiated = true;
            }
            if (!_isPortOpen) return;
            TiraDll.tira_stop();
            _isPortOpen = false;
            _comPort = 0;
            IsCapturing = false;
            _initiated = false;
        }
        #endregion

        #region Data Transmission

        private bool SendSignal(Int32 repeat, byte[] irData, Int32 dataSize)
        {
            if (!_initiated)
            {
                LoggString("Tira not initiated when sending.");
                _result = TiraDll.tira_init();
                if (_result != 0)
                {
                    LoggString("Could not initialize Tira.");
                    return false;
                }
                _initiated = true;
            }

            // Nothing is sent unless a port is open and both the size and the repeat count are
            // positive. The native call gets repeat - 1, so a repeat count of 1 passes 0, and -1
            // as the frequency, which the import describes as the default.
            if (PortOpen && dataSize > 0 && repeat > 0)
            {
                LoggString("Sending:" + GetIRDataAsString(irData, dataSize));
                // ref irData[0] hands the native side the start of the array as its data buffer.
                Int32 res = TiraDll.tira_transmit(repeat - 1, -1, ref irData[0], dataSize);
                if (res != 0)
                {
                    LoggString("Failed to send");
                }
                return (res == 0);
            }
            return false;
        }

        private bool SendSignalString(Int32 repeat, string irData)
        {
            // Throws FormatException if the stored value is not valid Base64.
            byte[] bytes = Bytes64Conversion.DecodeBytes(irData);
            return SendSignal(repeat, bytes, bytes.Length);
        }
        #endregion

        #region Data learning

        public bool StartCapture()
        {
            Int32 res = -1;

            // Returns false without any native call when the port is closed or capture is already
            // running; IsCapturing is set whatever tira_start_capture returns.
            if (PortOpen && !IsCapturing)
            {
                // Start Capturing
                res = TiraDll.tira_start_capture();
                IsCapturing = true;
            }
            return (res == 0);
        }

        /// <summary>
        /// Polls once for captured data into a fresh MAX_IR_DATA_LENGTH buffer, passing that length
        /// in as the buffer size. Returns true whenever the call succeeds, with dataSize 0 meaning
        /// nothing has been captured yet. A non-zero size or a failed call ends capturing, and only
        /// a failed call returns false.
        /// </summary>
        public bool CheckForCaptureData(out byte[] irBytes, out Int32 dataSize)
        {
            dataSize = 0;
            irBytes = new byte[MAX_IR_DATA_LENGTH];

            if (PortOpen && IsCapturing)
            {
                dataSize = MAX_IR_DATA_LENGTH;
                Int32 result = TiraDll.tira_get_captured_data_vb(out irBytes[0], out dataSize);

                if (result != 0)
                {
                    IsCapturing = false;
                }
                else
                {
                    // A non-zero size means a capture arrived, so capturing ends and StartCapture
                    // can run again.
                    if (dataSize != 0)
                        IsCapturing = false;
                    return true;
                }
            }
            return false;
        }

        public bool CancelCapture()
        {
            Int32 res = -1;
            if (PortOpen && IsCapturing)
            {
                res = TiraDll.tira_cancel_capture();
                // Capturing is only marked as stopped when the native cancel succeeds.
                if (res == 0) IsCapturing = false;
            }
            return (res == 0);
        }
        #endregion

        #region Unit Technical

        private bool CleanUp()
        {
            Int32 result = TiraDll.tira_cleanup();
            return (result == 0);
        }
        #endregion

        #region Helper Classes & Functions
        /// <summary>
        /// Copies the first dataSize bytes and Base64-encodes them; for example 3 bytes become 4
        /// characters, and 4 bytes become 8 with padding. A dataSize larger than the array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string GetIRDataAsString(byte[] IR_DATA, int dataSize)
        {
            byte[] temp = new byte[dataSize];
            for (int i = 0; i < temp.Length; i++)
            {
                temp[i] = IR_DATA[i];
            }
            return Bytes64Conversion.EncodeBytes64(temp);
        }

        /// <summary>
        /// Writes only after SetLogFilename was called on this instance, and flushes each message
        /// at once.
        /// </summary>
        private void LoggString(string message)
        {
            if (_loggEnabled)
            {
                LoggListener.WriteLine(message);
                LoggListener.Flush();
            }
        }
        #endregion



        public string GetMemoryDescription(IRSignal signal)
        {
            return "";
        }

        public bool DownloadMemory(bool waitForDownload)
        {
            return false;
        }

        public string GetHardwareInfo()
        {
            return "";
        }

        /// <summary>
        /// P/Invoke declarations for Tira2.dll; callers treat a return value of 0 as success.
        /// </summary>
        public static class TiraDll
        {
            /// <summary>
            /// Allocates resources needed by Tira2 library.
            /// </summary>
            /// <returns></returns>
            [DllImport("Tira2.dll", CharSet = CharSet.Unicode)]
            public static extern Int32 tira_init();

            /// <summary>
            /// Frees resources used by Tira2 library.
            /// </summary>
            [DllImport("Tira2.dll", CharSet = CharSet.Unicode)]
            public static extern Int32 tira_cleanup();

            /// <summary>
            /// Starts Tira2 transceiver.
            /// </summary>
            /// <param name="portID">Zero-based serial port ID (0 for COM1, 1 for COM2,...).</param>
            /// <returns></returns>
            [DllImport("Tira2.dll", CharSet = CharSet.Unicode)]
            public static extern Int32 tira_start(Int32 portID);

            /// <summary>
            /// Stops Tira2 transceiver.
            /// </summary>
            /// <returns></returns>
            [DllImport("Tira2.dll", CharSet = CharSet.Unicode)]
            public static extern Int32 tira_stop();

            [DllImport("Tira2.dll", CharSet = CharSet.Unicode)]
            public static extern Int32 tira_get_ir_data(String szReturnIP, out Int32 iSize);

            /// <summary>
            /// Starts IR data learning.
            /// </summary>
            /// <returns></returns>
            [DllImport("Tira2.dll", CharSet = CharSet.Unicode)]
            public static extern Int32 tira_start_capture();

            /// <summary>
            /// Cancels IR data learning.
            /// </summary>
            /// <returns></returns>
            [DllImport("Tira2.dll", CharSet = CharSet.Unicode)]
            public static extern Int32 tira_cancel_capture();

            /// <summary>
            /// Returns latest captured IR data. Same as tira_get_captured_data(), but easier to use with Visual Basic as parameter types are ByVal.
            /// </summary>
            /// <param name="data">Buffer to hold IR data.</param>
            /// <param name="dataSize">Maximum data length in data parameter. When return, holds the actual data size.</param>
            /// <returns></returns>
            [DllImport("Tira2.dll", CharSet = CharSet.Unicode)]
            public static extern Int32 tira_get_captured_data_vb(out byte data, out int dataSize);

            /// <summary>
            /// Retransmits previously captured IR data.
            /// </summary>
            /// <param name="Repeat">Number of repeats.</param>
            /// <param name="Frequency">Transmit frequency = 100000 + Frequency * 1000 Hz. Use -1 for default transmission frequency.</param>
            /// <param name="data">Data to be transmitted.</param>
            /// <param name="dataSize">Size of the data to be transmitted.</param>
            /// <returns></returns>
            [DllImport("Tira2.dll", CharSet = CharSet.Unicode)]
            public static extern Int32 tira_transmit(Int32 Repeat, Int32 Frequency, ref byte data, Int32 dataSize);
        }
    }
}
