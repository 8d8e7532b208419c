using System;
using System.Text;
using System.IO.Ports;

namespace LanriNia.Communicator.IRPlugin
{
    /// <summary>
    /// Handles serial port communications.
    /// </summary>
    public class ComPortCommunicator
    {
        /// <summary>
        /// Declares what type of data is being sent and recieved.
        /// </summary>
        public enum DataMode { Text, Hex }

        /// <summary>
        /// Declares all possible parity modes.
        /// </summary>
        public enum ParityModes { Even, Mark, None, Odd, Space }

        /// <summary>
        /// Declares all possible stop size modes.
        /// </summary>
        public enum StopBitsModes { None, One, OnePointFive, Two }

        /// <summary>
        /// The SerialPort object.
        /// </summary>
        public SerialPort SerialPortObject
        {
            get { return _comPort; }
        }

        /// <summary>
        /// The one SerialPort this class owns. The settings fields below are copied into it only by
        /// OpenPort, so changing BaudRate, DataBitsSize, StopBitsSize or ParityType while the port
        /// is open has no effect until it is closed and opened again.
        /// </summary>
        SerialPort _comPort = new SerialPort();
        int _baudRate = 9600;
        int _dataBits = 8;
        StopBits _stopBits = StopBits.One;
        /// <summary>
        /// Left at the zero value of Parity, which is Parity.None, until ParityType is set.
        /// </summary>
        Parity _parity;
        string _receivedDataString = "";
        byte[] _receivedData;
        /// <summary>
        /// Set by SendDataAndWait and cleared by DataReceived when the first reply chunk arrives.
        /// While it is set, incoming data does not raise OnDataOccured.
        /// </summary>
        bool _isWaiting;
        
        /// <summary>
        /// The last received data in hex string format.
        /// </summary>
        public string ReceivedDataHexString
        {
            get { return _receivedDataString; }
            set { _receivedDataString = value; }
        }

        /// <summary>
        /// Indicates if the port is opened.
        /// </summary>
        public bool IsPortOpen
        {
            get { return _comPort.IsOpen; }
        }

        DataMode _currentDataMode;
        
        /// <summary>
        /// Holds the current data mode.
        /// </summary>
        public DataMode CurrentDataMode
        {
            get { return _currentDataMode; }
            set { _currentDataMode = value; }
        }
        /// <summary>
        /// Holds the current parity mode.
        /// </summary>
        public ParityModes ParityType
        {
            get { return ParityToParityModes( this._parity); }
            set { this._parity = ParityModesToParity(value); }
        }
        /// <summary>
        /// Holds the current stop bits mode.
        /// </summary>
        public StopBitsModes StopBitsSize
        {
            get { return StopBitsToStopBitsModes(this._stopBits); }
            set { this._stopBits = StopBitsModesToStopBits( value); }
        }        
        /// <summary>
        /// Holds the current data bits size.
        /// </summary>
        public int DataBitsSize
        {
            get { return _dataBits; }
            set { this._dataBits = value; }
        }

        /// <summary>
        /// Holds the current baud rate.
        /// </summary>
        public int BaudRate
        {
            get { return _baudRate; }
            set { this._baudRate = value; }
        }

        /// <summary>
        /// Unknown values map to One here and to None in the parity mappings below.
        /// </summary>
        StopBitsModes StopBitsToStopBitsModes(StopBits type)
        {
            switch (type)
            {
                case StopBits.None: return StopBitsModes.None;
                case StopBits.One: return StopBitsModes.One;
                case StopBits.OnePointFive: return StopBitsModes.OnePointFive;
                case StopBits.Two: return StopBitsModes.Two;
                default: return StopBitsModes.One;
            }
        }

        StopBits StopBitsModesToStopBits(StopBitsModes type)
        {
            switch (type)
            {
                case StopBitsModes.None: return StopBits.None;
                case StopBitsModes.One: return StopBits.One;
                case StopBitsModes.OnePointFive: return StopBits.OnePointFive;
                case StopBitsModes.Two: return StopBits.Two;
                default: return StopBits.One;
            }
        }

        Parity ParityModesToParity(ParityModes type)
        {
            switch (type)
            {
                case ParityModes.Even: return Parity.Even;
                case ParityModes.Mark: return Parity.Mark;
                case ParityModes.None: return Parity.None;
                case ParityModes.Odd: return Parity.Odd;
                case ParityModes.Space: return Parity.Space;
                default: return Parity.None;
            }
        }

        ParityModes ParityToParityModes(Parity type)
        {
            switch (type)
            {
                case Parity.Even: return ParityModes.Even;
                case Parity.Mark: return ParityModes.Mark;
                case Parity.None: return ParityModes.None;
                case Parity.Odd: return ParityModes.Odd;
                case Parity.Space: return ParityModes.Space;
                default: return ParityModes.None;
            }
        }

        /// <summary>
        /// Fires the DataOccuredEventHandler event.
        /// </summary>
        public event OnDataOccuredEventHandler OnDataOccured;

        
        /// <summary>
        /// Initiates a new object.
        /// </summary>
        public ComPortCommunicator()
        {
            _comPort.DataReceived += new SerialDataReceivedEventHandler(DataReceived);
        }
        
        /// <summary>
        /// SerialPort raises DataReceived on a secondary thread, so OnDataOccured handlers do not
        /// run on the UI thread. Each event overwrites the previous received string, so only the
        /// latest chunk is kept.
        /// </summary>
        void DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (CurrentDataMode == DataMode.Text)
            {
                _receivedDataString = _comPort.ReadExisting();
                if (!_isWaiting)
                {
                    OnDataOccuredEventHandler handler = OnDataOccured;
                    if (handler != null)
                        handler();
                }
                else
                    _isWaiting = false;
            }
            else
            {
                // Reads only the bytes buffered when the event fired. Bytes that arrive later
                // raise another event.
                int toReadSize = _comPort.BytesToRead;
                _receivedData = new byte[toReadSize];
                _comPort.Read(_receivedData, 0, toReadSize);
                // For example, bytes 0x0A and 0xFF become "0A FF ", with a trailing space.
                _receivedDataString = ByteArrayToHexString(_receivedData);
                if (!_isWaiting)
                {
                    OnDataOccuredEventHandler handler = OnDataOccured;
                    if (handler != null)
                        handler();
                }
                else
                    _isWaiting = false;
            }
        }
        /// <summary>
        /// Sends data.
        /// </summary>
        /// <param name="charData">The data to send. Must be a hex string if the mode is hex.</param>
        public void SendData(string charData)
        {
            // Cleared so ReceivedDataHexString only reflects data that arrives after this send.
            _receivedDataString = "";
            if (this.CurrentDataMode == DataMode.Text)
                _comPort.Write(charData);
            else
            {
                // In hex mode a malformed string or a failed write is swallowed, nothing is sent,
                // and the caller is not told.
                try
                {
                    byte[] bytes = HexStringToByteArray(charData);
                    _comPort.Write(bytes, 0, bytes.Length);
                    _isWaiting = false;
                }
                catch
                { }
            }
        }
        /// <summary>
        /// Sends data and waits for the response.
        /// </summary>
        /// <param name="charData">The data to send. Must be a hex string if the mode is hex.</param>
        /// <param name="maxMiliseconds">The milisecond to let it wait.</param>
        /// <returns>A hex string received, if none received, an empty string.</returns>
        public string SendDataAndWait(string charData, long maxMiliseconds)
        {
            // Only one wait can run at a time. A second call, for example one re-entered through
            // DoEvents, returns "" without sending.
            if (!_isWaiting)
            {
                _isWaiting = true;
                _receivedDataString = "";
                if (this.CurrentDataMode == DataMode.Text)
                {
                    try
                    {
                        _comPort.Write(charData);
                    }
                    catch { _isWaiting = false; return ""; }
                }
                else
                {
                    try
                    {
                        byte[] bytes = HexStringToByteArray(charData);
                        _comPort.Write(bytes, 0, bytes.Length);
                    }
                    catch { _isWaiting = false; return ""; }
                }


                // Polls rather than blocking so DoEvents can keep the UI pumping. Event handlers
                // may therefore run re-entrantly during the wait.
                DateTime firstClock = new DateTime(DateTime.Now.Ticks);
                long elapsed = 0;
                // Ends when DataReceived clears _isWaiting or the time runs out. Only the first
                // reply chunk is returned.
                while (_isWaiting && elapsed < maxMiliseconds)
                {
                    System.Windows.Forms.Application.DoEvents();
                    // Ticks are 100 ns, so dividing by 10000 gives milliseconds. For example,
                    // 25,000,000 ticks is 2500 ms.
                    elapsed = (DateTime.Now.Ticks - firstClock.Ticks) / 10000;
                }
                // Cleared after a timeout too. Otherwise the flag would stay set, suppress the
                // next OnDataOccured and block every later wait.
                _isWaiting = false;
                return _receivedDataString;
            }
            else
                return "";
        }

        /// <summary>
        /// Converts a Byte array to a hex string.
        /// </summary>
        /// <param name="data">The Byte array to convert.</param>
        /// <returns>The hex string.</returns>
        public static string ByteArrayToHexString(byte[] data)
        {
            // Each byte takes three characters: two hex digits and a separator space.
            StringBuilder builder = new StringBuilder(data.Length * 3);
            foreach (byte b in data) builder.Append(Convert.ToString(b, 16).PadLeft(2, '0').PadRight(3, ' '));
            return builder.ToString().ToUpper();
        }

        /// <summary>
        /// Convert a hex string (2 space between each chars) to a Byte array.
        /// </summary>
        /// <param name="s">The hex string to convert.</param>
        /// <returns>The converted Byte array.</returns>
        public static byte[] HexStringToByteArray(string s)
        {

            // Spaces are removed so that "0A FF" and "0AFF" both parse. An odd digit count makes
            // Substring throw on the last pair, and a non-hex pair makes Convert.ToByte throw.
            s = s.Replace(" ", "");
            byte[] buffer = new byte[s.Length / 2];
            for (int i = 0; i < s.Length; i += 2)
            {
                buffer[i / 2] = Convert.ToByte(s.Substring(i, 2), 16);
            }
            return buffer;


        }

        /// <summary>
        /// Opens the serial port.
        /// </summary>
        /// <returns>Returns true on success, false otherwise.</returns>
        public bool OpenPort(string portName)
        {
            // Settings are applied only when opening a closed port.
            if (!_comPort.IsOpen)
            {
                _comPort.BaudRate = _baudRate;
                _comPort.DataBits = _dataBits;
                _comPort.StopBits = _stopBits;
                _comPort.Parity = _parity;
                _comPort.PortName = portName;
                try
                {
                    _comPort.Open();
                    return true;
                }
                catch { return false; }
            }
            else
            {
                // When the port is already open it is not reopened. The result is true only if the
                // same port name is requested.
                if (portName.Equals(this._comPort.PortName))
                    return true;
                else
                    return false;
            }
        }
        
        /// <summary>
        /// Closes the serial port.
        /// </summary>
        public void ClosePort()
        {
            _comPort.Close();
        }

        /// <summary>
        /// Clears the input buffer
        /// </summary>
        /// <returns>True if success, false otherwise.</returns>
        public bool DiscardInBuffer()
        {
            // DiscardInBuffer throws on a closed port, and false is returned in that case.
            try
            {
                _comPort.DiscardInBuffer();
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// Clears the output buffer
        /// </summary>
        /// <returns>True if success, false otherwise.</returns>
        public bool DiscardOutBuffer()
        {
            try
            {
                _comPort.DiscardOutBuffer();
                return true;
            }
            catch { return false; }
         
        }


    }
}
