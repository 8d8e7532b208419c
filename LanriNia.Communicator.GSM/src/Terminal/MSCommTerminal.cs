/*
 * Wraps a SerialPort and hands most behaviour to the current TerminalState object. ITerminal calls
 * are forwarded to _state, and the states call back through the ITerminalStateContext members here
 * to open, close, write to and clear the port and to raise events. Received text is pushed into a
 * shared InputCollection and then handed to the current state. Assigning State also replays that
 * buffer to the new state. CTS and DSR pin changes go to the state, and exceptions in the serial
 * event handlers are logged through LogFactory rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using LanriNia.Communicator.GSMContracts.Utils;
using LanriNia.Communicator.GSMContracts;
using System.Windows.Forms;

namespace LanriNia.Communicator.GSM.Terminal
{

    internal class MSCommTerminal : ITerminal, IDisposable, ITerminalStateContext
    {
        #region Member Declarations

        /// <summary>
        /// Shared by DataReceived, which pushes text, and the states, which read it through
        /// ProcessInput; CleanUp sets it to null.
        /// </summary>
        private InputCollection _unprocessedInput = new InputCollection();
        private SerialPort _serialPort;
        private TerminalState _state;
        /// <summary>
        /// In seconds; used by the two shorter PutCommand overloads.
        /// </summary>
        private int _primaryTimeout = 5;
        /// <summary>
        /// Returned live by EventHeaders, so callers change this list directly.
        /// </summary>
        private List<string> _headers = new List<string>();

        #endregion

        #region Constructor / Destructor

        public MSCommTerminal()
        {
            // basic state
            _state = new TerminalNoCommunicationEstablishedState(this);

            // The handlers are attached once here; each OpenComPort reconfigures this same
            // SerialPort object.
            _serialPort = new SerialPort();
            _serialPort.DataReceived += _serialPort_DataReceived;
            _serialPort.PinChanged += _serialPort_PinChanged;
        }

        /// <summary>
        /// Runs from both Dispose and the finalizer, and swallows any exception from Close or
        /// Dispose. Afterwards _serialPort is null, so members such as PortOpen, CTSHolding and
        /// OpenComPort throw NullReferenceException.
        /// </summary>
        private void CleanUp()
        {
            if (_serialPort != null)
            {
                // close port
                try
                {
                    if (_serialPort.IsOpen)
                    {
                        _serialPort.Close();
                    }
                    _serialPort.Dispose();
                }
                catch
                {
                }
            }

            _serialPort = null;
            _unprocessedInput = null;
        }

        public void Dispose()
        {
            CleanUp();
            // SuppressFinalize keeps CleanUp from running a second time from the finalizer after
            // an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        ~MSCommTerminal()
        {
            CleanUp();
        }
        #endregion

        #region ITerminal Implementation

        public List<string> EventHeaders
        {
            get { return _headers; }
        }

        public TerminalState State
        {
            get { return _state; }
            // Running ProcessInput right away lets the new state handle input that was buffered
            // before the switch, without waiting for the next DataReceived.
            set
            {
                _state = value;
                _state.ProcessInput(_unprocessedInput);
            }
        }

        public bool PortOpen
        {
            get
            {
                return _serialPort.IsOpen;
            }
        }

        private InputCollection UnprocessedInput
        {
            get { return _unprocessedInput; }
        }

        public int PrimaryTimeout
        {
            get { return _primaryTimeout; }
            set { _primaryTimeout = value; }
        }


        public bool CTSHolding
        {
            get { return _serialPort.CtsHolding; }
        }

        public bool DSRHolding
        {
            get { return _serialPort.DsrHolding; }
        }

        #endregion

        #region Event Registering

        public delegate void ConnectionChangedHandler(bool connected);
        public event ConnectionChangedHandler ConnectionChanged;

        #endregion

        #region SerialPort Event Handling

        /// <summary>
        /// SerialPort raises this on its own worker thread. Only CTS and DSR changes reach the
        /// state; CD, Break and Ring are ignored.
        /// </summary>
        private void _serialPort_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            try
            {
                switch (e.EventType)
                {
                    case SerialPinChange.CDChanged:
                        break;
                    case SerialPinChange.CtsChanged:
                        _state.OnCTSChanged();
                        break;
                    case SerialPinChange.DsrChanged:
                        _state.OnDSRChanged();
                        break;
                    case SerialPinChange.Break:
                        break;
                    case SerialPinChange.Ring:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogFactory.RaiseLogEvent("MSCommTerminal.PinChanged", "Exception", ex.Message, LogLevel.Error);
            }
        }

        /// <summary>
        /// SerialPort raises this on a worker thread, so the state's ProcessInput runs there too.
        /// ReadExisting takes whatever is currently buffered, which can be part of a line or
        /// several lines. Eof events are ignored.
        /// </summary>
        private void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                switch (e.EventType)
                {
                    case SerialData.Chars:
                        string data = "";

                        int count = _serialPort.BytesToRead;
                        if (count > 0)
                        {
                            data = _serialPort.ReadExisting();
                        }

                        data.Replace("\0", "");
                        data.Replace("?", "");

                        if (!string.IsNullOrEmpty(data))
                        {
                            // The text is appended before processing, so the state sees it
                            // together with any input left over from earlier reads.
                            _unprocessedInput.Push(data);

                            _state.ProcessInput(_unprocessedInput);
                        }

                        break;

                    case SerialData.Eof:

                        break;
                }
            }
            catch (Exception ex)
            {
                LogFactory.RaiseLogEvent("MSCommTerminal.DataReceived", "Exception", ex.Message, LogLevel.Error);
            }
        }

        #endregion

        #region ITerminal Implementation

        public TerminalCommandOutput PutCommand(ITerminalCommand command, bool wait)
        {
            return PutCommand(command, wait, TimeSpan.FromSeconds(_primaryTimeout), 1);
        }

        public TerminalCommandOutput PutCommand(ITerminalCommand command)
        {

            return PutCommand(command, true, TimeSpan.FromSeconds(_primaryTimeout), 1);
        }

        /// <summary>
        /// Makes up to repeatCount attempts. When wait is true, it returns the first output whose
        /// Result is ExecutionFinished, or else the last output. For example, with repeatCount 3
        /// where the first two attempts end otherwise and the third finishes, the third output is
        /// returned. When wait is false, the command is sent repeatCount times and null is
        /// returned; a repeatCount of 0 sends nothing and returns null.
        /// </summary>
        public TerminalCommandOutput PutCommand(ITerminalCommand command, bool wait, TimeSpan timeOutTimeSpan, int repeatCount)
        {
            TerminalCommandOutput output = null;
            for (int r = 0; r < repeatCount; r++)
            {
                _state.PutCommand(command.CommandLine, wait, command.UnfinishedLineResponseTerminator, command.ResponseTerminators);

                if (wait)
                {
                    output = _state.WaitForCommand(timeOutTimeSpan);
                    if (output.Result == TerminalCommandOutputResult.ExecutionFinished)
                    {
                        return output;
                    }
                }
            }

            return output;
        }

        public bool ForceCommand(ITerminalCommand command)
        {
            return _state.ForceCommand(command.CommandLine);
        }

        public bool OpenPort(int port)
        {

            return _state.OpenPort(port);
        }

        public void ClosePort()
        {

            _state.ClosePort();
        }

        /// <summary>
        /// Checks only the names reported by SerialPort.GetPortNames, upper-cased; 3 is compared as
        /// "COM3". No port is opened.
        /// </summary>
        public bool IsAvailablePort(int nComport)
        {
            foreach (string strComPort in SerialPort.GetPortNames())
            {
                if (strComPort.ToUpper().Equals("COM" + nComport))
                {
                    return true;
                }
            }

            return false;
        }

        public bool EstablishCommunication(TimeSpan timeOutTimeSpan)
        {

            return _state.EstablishCommunication(timeOutTimeSpan);
        }

        public bool EstablishCommunication()
        {

            return _state.EstablishCommunication();
        }

        /// <summary>
        /// Asks the state to abort, then polls every 50 ms until the state becomes
        /// TerminalIdleState or wait elapses. The check after the loop covers a change right at the
        /// deadline; a zero wait goes straight to that check.
        /// </summary>
        public bool AbortCommand(TimeSpan wait)
        {

            _state.AbortCommand();

            DateTime start = DateTime.Now;
            while (start.Add(wait) > DateTime.Now)
            {
                if (_state is TerminalIdleState)
                {
                    return true;
                }

                FormTimerThreading.Delay(TimeSpan.FromMilliseconds(50));
            }

            return (_state is TerminalIdleState);
        }

        #endregion

        #region ITerminalStateContext Implementation

        #region ATEvent

        public event ATEventHandler ATEvent;

        public void RaiseATEvent(string header, string eventLine)
        {
            if (ATEvent != null)
            {
                ATEvent(header, eventLine);
            }
        }
        #endregion

        public void RaiseConnectionChange(bool connected)
        {
            if (ConnectionChanged != null)
            {
                ConnectionChanged(connected);
            }
        }

        /// <summary>
        /// When the port is already closed, the discard calls throw InvalidOperationException,
        /// which is logged here instead of propagated.
        /// </summary>
        public void CloseComPort()
        {
            try
            {
                _serialPort.DiscardInBuffer();
                _serialPort.DiscardOutBuffer();

                if (_serialPort.IsOpen)
                {
                    _serialPort.Close();
                }
            }
            catch (Exception ex)
            {
                LogFactory.RaiseLogEvent("MSCommTerminal.CloseComPort", ex.Message, ex.StackTrace, LogLevel.Error);
            }
        }

        /// <summary>
        /// Fixed settings: 115200 baud, 8 data bits, no parity, one stop bit and XOn/XOff flow
        /// control. A ReceivedBytesThreshold of 1 lets DataReceived fire as soon as any byte
        /// arrives. Exceptions from Open, such as a missing or busy port, are not caught and reach
        /// the caller.
        /// </summary>
        public bool OpenComPort(int port)
        {
            _serialPort.BaudRate = 115200;
            _serialPort.Parity = Parity.None;
            _serialPort.DataBits = 8;
            _serialPort.StopBits = StopBits.One;
            _serialPort.PortName = "COM" + port;
            _serialPort.ReceivedBytesThreshold = 1;
            _serialPort.ReadBufferSize = 32768;
            _serialPort.WriteBufferSize = 4096;
            _serialPort.Handshake = Handshake.XOnXOff;
            // Set the Parity Replacement Char '?' to be substituted for the Direk Quotation Mark and Acute Accent char. 
            _serialPort.ParityReplace = Convert.ToByte('?');
            // Null bytes are dropped before the text reaches ReadExisting.
            _serialPort.DiscardNull = true;
            _serialPort.RtsEnable = true;
            _serialPort.DtrEnable = true;
            // WriteLine in Push appends this pair after the command text.
            _serialPort.NewLine = "\r\n";

            // Open CommPort
            _serialPort.Open();
            // The short delay and DoEvents give the port time to open before IsOpen is read.
            FormTimerThreading.Delay(TimeSpan.FromMilliseconds(50));

            Application.DoEvents();

            return _serialPort.IsOpen;
        }

        public void Push(string characters, bool asLine)
        {
            // Convert characters back into bytes
            Encoding src = Encoding.ASCII;
            // The text is encoded as UTF-16 and converted to ASCII, whose default fallback turns
            // every character outside the 7-bit range into '?'. For example, "é" is sent as "?".
            Encoding dest = Encoding.Unicode;

            byte[] src_bytes = dest.GetBytes(characters);
            byte[] dest_bytes = Encoding.Convert(dest, src, src_bytes);

            char[] c = new char[src.GetCharCount(dest_bytes, 0, dest_bytes.Length)];
            src.GetChars(dest_bytes, 0, dest_bytes.Length, c, 0);

            string message = new string(c);

            if (asLine)
            {
                // send on buffered port
                _serialPort.WriteLine(message);
            }
            else
            {
                // send unbuffered
                _serialPort.Write(message);
            }
        }

        public void ClearInput()
        {
            // Only done when the port is open, since SerialPort throws InvalidOperationException
            // when discarding on a closed port.
            if (_serialPort.IsOpen)
            {
                _serialPort.DiscardInBuffer();
            }
        }

        public void ClearOutput()
        {
            // Guarded by IsOpen for the same reason as ClearInput.
            if (_serialPort.IsOpen)
            {
                _serialPort.DiscardOutBuffer();
            }
        }
        #endregion
    }

}
