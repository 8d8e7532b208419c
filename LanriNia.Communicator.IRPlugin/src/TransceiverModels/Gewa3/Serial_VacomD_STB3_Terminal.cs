/*
 * Talks to a GEWA terminal over a serial port through a SaxComm control, either as a blocking
 * request and response or by raising OnDataOccured for data that arrives unrequested.
 * SendDataAndWait sets _isWaiting, writes the data and keeps the message loop running until
 * DataReceived clears the flag or the time limit passes. DataReceived uses that flag to send each
 * arrival either into the pending result or to event subscribers. The port control is created on
 * first use and shared by the open and send calls, and optional logging writes time-stamped
 * traffic to a file.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using CommStudio;
using LanriNia.Communicator.Utilities.SerialPort;

namespace LanriNia.Communicator.IRPlugin.TransceiverModels.Gewa3
{
    /// <summary>
    /// GEWA Terminal serial communication server.
    /// </summary>
    public partial class GewaTerminal
    {
        private SaxComm _comPort;
        /// <summary>
        /// True while SendDataAndWait is collecting a reply; DataReceived reads it to decide where
        /// incoming text goes.
        /// </summary>
        private bool _isWaiting;
        private string _receivedDataString = "";
        private bool _forceWaiting;
        private bool _isLogging;
        public TextWriterTraceListener _listener;


        public event OnDataOccuredEventHandler OnDataOccured;

        /// <summary>
        /// Enables logging of the data.
        /// </summary>
        /// <param name="fileName">Log filename.</param>
        public void EnableLogging(string fileName)
        {
            _isLogging = true;
            // Any existing log is deleted, so each session starts a fresh file.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            _listener = new TextWriterTraceListener(fileName);
        }

        /// <summary>
        /// Opens the serial port.
        /// </summary>
        /// <param name="portName">GEWA Terminal serial port.</param>
        /// <returns>True if successful, false otherwise.</returns>
        public bool OpenPort(string portName)
        {
            CreateInstance();
            int portNumber = CommPortEnumerator.Instance.ExtractPortNumber(portName);
            if (!_comPort.PortOpen)
            {
                try
                {                    
                    _comPort.CommPort = "COM" + portNumber;                    
                    _comPort.PortOpen = true;
                }
                catch
                {
                    // Open failures go to Trace.WriteLine, not to the log listener.
                    if (_isLogging)
                        Trace.WriteLine("failed to open Com port: " + portNumber);
                    return false;
                }
                return _comPort.PortOpen;
            }
            // If the port is already open it is not reopened; the result only says whether the
            // requested number equals the one in use.
            return (portNumber == CommPortEnumerator.Instance.ExtractPortNumber((string)_comPort.CommPort));
        }

        /// <summary>
        /// Creates the serial-port control on first use and has its received data handed to
        /// DataReceived.
        /// </summary>
        private void CreateInstance()
        {
            if (_comPort == null)
            {
                _comPort = new SaxComm();
                _comPort.Receive += DataReceived;
            }
        }

        /// <summary>
        /// Closes the serial port.
        /// </summary>
        public void ClosePort()
        {
            if (_comPort != null && _comPort.PortOpen == true)
            {
                _comPort.PortOpen = false;
                Logg("Com port closed", "");
            }
        }
        


        /// <summary>
        /// Reading data from serial port.
        /// </summary>
        private void DataReceived()
        {
            string dataString = (string)_comPort.Input;
            Logg("<-: ", dataString);
            // Outside a wait, every arrival replaces the buffer and is passed to OnDataOccured
            // subscribers.
            if (!_isWaiting )
            {
                _receivedDataString = dataString;
                if (OnDataOccured != null)
                {
                    OnDataOccured(_receivedDataString);
                }
            }
            else
            {
                // In force mode, pieces are appended until the time limit. Otherwise the first
                // arrival becomes the reply and clears _isWaiting, which ends the wait loop at
                // once.
                if (_forceWaiting)
                {
                    _receivedDataString += dataString;
                }
                else
                {
                    _receivedDataString = dataString;
                    _isWaiting = false;
                }
            }
        }

        /// <summary>
        /// Sends data to serial port and waits for response.
        /// </summary>
        /// <param name="charData">Character data to be transmitted via serial port.</param>
        /// <param name="maxMiliseconds">Maximum waiting time in ms.</param>
        /// <param name="forceWaiting">True to keep collecting data until the time is up, false to return on the first response.</param>
        /// <returns>Character string containing received data.</returns>
        public string SendDataAndWait(object charData, long maxMiliseconds, bool forceWaiting)
        {
            // A call made while another wait is in progress returns an empty string immediately,
            // including a re-entrant call from an event handler run by DoEvents.
            if (!_isWaiting)
            {
                CreateInstance();
                if (_comPort.PortOpen != true)
                {
                    Logg("Com port closed when trying to send: ", charData);
                    return "";
                }
                _isWaiting = true;
                _forceWaiting = forceWaiting; 
                _receivedDataString = "";
                int outCount = _comPort.OutBufferCount;
                int outBuffer = _comPort.OutBufferSize;
                try
                {
                    Logg("->: ", charData);
                    
                    _comPort.Output = charData;
                }
                catch (Exception e)
                {
                    Logg("Exception catched when sending: " + e.ToString(), "");
                    // Resetting the flag keeps a failed write from blocking every later call.
                    _isWaiting = false;
                    return "";
                }
                DateTime timeBegin = new DateTime(DateTime.Now.Ticks);
                long ms = 0;
                while (_isWaiting && ms < maxMiliseconds)
                {
                    // DoEvents keeps the window message loop running during this busy wait.
                    Application.DoEvents();
                    // A tick is 100 ns, so dividing the tick difference by 10000 gives
                    // milliseconds; for example 25,000,000 ticks is 2500 ms.
                    ms = (DateTime.Now.Ticks - timeBegin.Ticks) / 10000;
                }
                // Cleared here as well, because a timeout leaves the flag set.
                _isWaiting = false;
                Logg("Returning value after waiting: ", _receivedDataString);
                return _receivedDataString;
            }            
            return "";
        }

        /// <summary>
        /// Sends without waiting: any reply arrives through DataReceived and, outside a wait,
        /// reaches OnDataOccured.
        /// </summary>
        public void SendData(object charData)
        {
            CreateInstance();
            if (_comPort.PortOpen != true)
            {
                Logg("Com port closed when trying to send: ", charData);
                return;
            }
            _receivedDataString = "";
            Logg("->: ", charData);
            _comPort.Output = charData;
        }

        /// <summary>
        /// Only strings and byte arrays are logged, byte arrays as dash-separated hex pairs; each
        /// line starts with a round-trip "o" timestamp.
        /// </summary>
        private void Logg(string prefix, object data)
        {
            if (_isLogging)
            {
                string dateString = DateTime.Now.ToString("o")+ ": ";
                if (data is string)
                {
                    _listener.WriteLine(dateString + prefix + data);
                    _listener.Flush();
                }
                else if (data is byte[])
                {
                    _listener.WriteLine(dateString + prefix + BitConverter.ToString(data as byte[]));
                    _listener.Flush();
                }
            }
        }
    }
}
