// Replacement for the serial-port control: the control itself, over System.IO.Ports.SerialPort.
namespace CommStudio
{
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Reflection;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    /// <summary>
    /// A serial port with the control's property surface. While the port is open it watches the
    /// input buffer and the CTS/DSR lines and calls every advised <see cref="_ISaxCommEvents"/>
    /// sink; handlers subscribe through the event provider (024), which advises one sink each.
    /// Events are raised on the creating thread's synchronization context when it has one.
    /// </summary>
    public class SaxComm : IConnectionPointContainer
    {
        private const int PollMilliseconds = 20;

        private readonly SerialPort _port = new SerialPort();
        private readonly SaxCommConnectionPoint _connectionPoint;
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private _ISaxCommEvents_Event _eventProvider;
        private Timer _timer;
        private int _raising;
        private bool _cts;
        private bool _dsr;
        private object _commPort;
        private string _settings = "9600,N,8,1";
        private bool _rtsEnable;
        private string _parityReplace = "";

        public SaxComm()
        {
            _connectionPoint = new SaxCommConnectionPoint(this);
            RThreshold = 1;
        }

        public event _ISaxCommEvents_ReceiveEventHandler Receive
        {
            add { EventProvider.add_Receive(value); }
            remove { Unsubscribe(() => EventProvider.remove_Receive(value)); }
        }

        public event _ISaxCommEvents_CTSChangedEventHandler CTSChanged
        {
            add { EventProvider.add_CTSChanged(value); }
            remove { Unsubscribe(() => EventProvider.remove_CTSChanged(value)); }
        }

        public event _ISaxCommEvents_DSRChangedEventHandler DSRChanged
        {
            add { EventProvider.add_DSRChanged(value); }
            remove { Unsubscribe(() => EventProvider.remove_DSRChanged(value)); }
        }

        /// <summary>
        /// Removing the last handler makes the provider release its connection point as a COM
        /// object, which this managed one is not; the handler is already unadvised by then.
        /// </summary>
        private static void Unsubscribe(Action remove)
        {
            try
            {
                remove();
            }
            catch (ArgumentException)
            {
            }
        }

        /// <summary>
        /// The event provider of the interop (024), made the way the runtime makes it for a COM
        /// object: by type name, with this object as its connection point container.
        /// </summary>
        private _ISaxCommEvents_Event EventProvider
        {
            get
            {
                if (_eventProvider == null)
                {
                    Type type = Type.GetType("CommStudio._ISaxCommEvents_EventProvider, CommStudio", true);
                    _eventProvider = (_ISaxCommEvents_Event)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
                }
                return _eventProvider;
            }
        }

        public CommPort CommPorts
        {
            get { return new CommPort(); }
        }

        /// <summary>
        /// The port, as a number (3 is "COM3") or as a name.
        /// </summary>
        public object CommPort
        {
            get { return _commPort; }
            set
            {
                _port.PortName = value is int ? "COM" + value : Convert.ToString(value);
                _commPort = value;
            }
        }

        /// <summary>
        /// "baud,parity,data bits,stop bits", e.g. "115200,N,8,1"; parity is N, E, O, M or S.
        /// </summary>
        public string Settings
        {
            get { return _settings; }
            set
            {
                string[] parts = value.Split(',');
                _port.BaudRate = int.Parse(parts[0].Trim());
                switch (parts[1].Trim().ToUpperInvariant())
                {
                    case "E": _port.Parity = Parity.Even; break;
                    case "O": _port.Parity = Parity.Odd; break;
                    case "M": _port.Parity = Parity.Mark; break;
                    case "S": _port.Parity = Parity.Space; break;
                    default: _port.Parity = Parity.None; break;
                }
                _port.DataBits = int.Parse(parts[2].Trim());
                switch (parts[3].Trim())
                {
                    case "1.5": _port.StopBits = StopBits.OnePointFive; break;
                    case "2": _port.StopBits = StopBits.Two; break;
                    default: _port.StopBits = StopBits.One; break;
                }
                _settings = value;
            }
        }

        public bool PortOpen
        {
            get { return _port.IsOpen; }
            set
            {
                if (value && !_port.IsOpen)
                {
                    _port.Open();
                    _cts = _port.CtsHolding;
                    _dsr = _port.DsrHolding;
                    _timer = new Timer(Poll, null, PollMilliseconds, PollMilliseconds);
                }
                else if (!value && _port.IsOpen)
                {
                    _timer.Dispose();
                    _timer = null;
                    _port.Close();
                }
            }
        }

        /// <summary>
        /// Receive is raised while at least this many characters wait in the input buffer; 0 raises none.
        /// </summary>
        public int RThreshold { get; set; }

        public int SThreshold { get; set; }

        /// <summary>
        /// Characters that one read of <see cref="Input"/> takes; 0 takes the whole buffer.
        /// </summary>
        public int InputLen { get; set; }

        public CommInputMode InputMode { get; set; }

        /// <summary>
        /// False when the program reads the input itself on Receive, as this replacement always leaves it.
        /// </summary>
        public bool AutoReceive { get; set; }

        /// <summary>
        /// Null characters are dropped from the input.
        /// </summary>
        public bool NullDiscard { get; set; }

        public int InBufferSize
        {
            get { return _port.ReadBufferSize; }
            set { _port.ReadBufferSize = value; }
        }

        public int OutBufferSize
        {
            get { return _port.WriteBufferSize; }
            set { _port.WriteBufferSize = value; }
        }

        /// <summary>
        /// Characters waiting to be read; setting 0 empties the input buffer (a closed port has none).
        /// </summary>
        public int InBufferCount
        {
            get { return _port.BytesToRead; }
            set
            {
                if (value == 0 && _port.IsOpen)
                {
                    _port.DiscardInBuffer();
                }
            }
        }

        /// <summary>
        /// Characters waiting to be sent; setting 0 empties the output buffer (a closed port has none).
        /// </summary>
        public int OutBufferCount
        {
            get { return _port.BytesToWrite; }
            set
            {
                if (value == 0 && _port.IsOpen)
                {
                    _port.DiscardOutBuffer();
                }
            }
        }

        /// <summary>
        /// The character that replaces one received with a parity error; "" replaces none.
        /// </summary>
        public string ParityReplace
        {
            get { return _parityReplace; }
            set
            {
                _parityReplace = value;
                try
                {
                    _port.ParityReplace = string.IsNullOrEmpty(value) ? (byte)0 : (byte)value[0];
                }
                catch (NotImplementedException)
                {
                    // Mono's serial port has no parity replacement.
                }
            }
        }

        public Handshaking Handshaking
        {
            get { return _port.Handshake == Handshake.RequestToSendXOnXOff ? Handshaking.comHandshakeRTSXOnXOff : Handshaking.comHandshakeNone; }
            set
            {
                _port.Handshake = value == Handshaking.comHandshakeRTSXOnXOff ? Handshake.RequestToSendXOnXOff : Handshake.None;
                RTSEnable = _rtsEnable;
            }
        }

        /// <summary>
        /// Kept while the handshake drives the RTS line itself, and applied when it no longer does.
        /// </summary>
        public bool RTSEnable
        {
            get { return _rtsEnable; }
            set
            {
                _rtsEnable = value;
                if (_port.Handshake == Handshake.None || _port.Handshake == Handshake.XOnXOff)
                {
                    _port.RtsEnable = value;
                }
            }
        }

        public bool DTREnable
        {
            get { return _port.DtrEnable; }
            set { _port.DtrEnable = value; }
        }

        public bool CTSHolding
        {
            get { return _port.CtsHolding; }
        }

        public bool DSRHolding
        {
            get { return _port.DsrHolding; }
        }

        /// <summary>
        /// Reads and removes <see cref="InputLen"/> characters (0: all) from the input buffer, as a string.
        /// </summary>
        public object Input
        {
            get
            {
                string text;
                if (InputLen == 0)
                {
                    text = _port.ReadExisting();
                }
                else
                {
                    char[] buffer = new char[Math.Min(InputLen, _port.BytesToRead)];
                    text = new string(buffer, 0, buffer.Length == 0 ? 0 : _port.Read(buffer, 0, buffer.Length));
                }
                return NullDiscard ? text.Replace("\0", "") : text;
            }
        }

        /// <summary>
        /// Sends a string or a byte array.
        /// </summary>
        public object Output
        {
            set
            {
                byte[] bytes = value as byte[];
                if (bytes != null)
                {
                    _port.Write(bytes, 0, bytes.Length);
                }
                else
                {
                    _port.Write(Convert.ToString(value));
                }
            }
        }

        /// <summary>
        /// Sends the text followed by CR LF.
        /// </summary>
        public string OutputLine
        {
            set { _port.Write(value + "\r\n"); }
        }

        void IConnectionPointContainer.EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        void IConnectionPointContainer.FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_ISaxCommEvents).GUID)
            {
                throw new ArgumentException("No connection point for " + riid);
            }
            ppCP = _connectionPoint;
        }

        /// <summary>
        /// Timer tick while the port is open: raises Receive when the threshold is reached, and
        /// CTSChanged/DSRChanged when a line changes. A tick is skipped while the last one's
        /// events are still being handled.
        /// </summary>
        private void Poll(object state)
        {
            if (Interlocked.Exchange(ref _raising, 1) == 1)
            {
                return;
            }
            List<Action<_ISaxCommEvents>> calls = new List<Action<_ISaxCommEvents>>();
            try
            {
                if (_port.IsOpen)
                {
                    if (RThreshold > 0 && _port.BytesToRead >= RThreshold)
                    {
                        calls.Add(sink => sink.Receive());
                    }
                    if (_port.CtsHolding != _cts)
                    {
                        _cts = !_cts;
                        calls.Add(sink => sink.CTSChanged());
                    }
                    if (_port.DsrHolding != _dsr)
                    {
                        _dsr = !_dsr;
                        calls.Add(sink => sink.DSRChanged());
                    }
                }
            }
            catch (Exception)
            {
                // The port closed between the test and the read, or it has no modem lines.
            }
            if (calls.Count == 0)
            {
                _raising = 0;
            }
            else if (_context != null)
            {
                _context.Post(_ => Raise(calls), null);
            }
            else
            {
                Raise(calls);
            }
        }

        private void Raise(List<Action<_ISaxCommEvents>> calls)
        {
            try
            {
                foreach (Action<_ISaxCommEvents> call in calls)
                {
                    foreach (_ISaxCommEvents sink in _connectionPoint.Sinks())
                    {
                        call(sink);
                    }
                }
            }
            finally
            {
                _raising = 0;
            }
        }

        /// <summary>
        /// The connection point of the <see cref="_ISaxCommEvents"/> interface: holds the advised
        /// sinks by cookie.
        /// </summary>
        private class SaxCommConnectionPoint : IConnectionPoint
        {
            private readonly SaxComm _owner;
            private readonly Dictionary<int, _ISaxCommEvents> _sinks = new Dictionary<int, _ISaxCommEvents>();
            private int _lastCookie;

            public SaxCommConnectionPoint(SaxComm owner)
            {
                _owner = owner;
            }

            public _ISaxCommEvents[] Sinks()
            {
                lock (_sinks)
                {
                    return new List<_ISaxCommEvents>(_sinks.Values).ToArray();
                }
            }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                lock (_sinks)
                {
                    pdwCookie = ++_lastCookie;
                    _sinks.Add(pdwCookie, (_ISaxCommEvents)pUnkSink);
                }
            }

            public void Unadvise(int dwCookie)
            {
                lock (_sinks)
                {
                    _sinks.Remove(dwCookie);
                }
            }

            public void GetConnectionInterface(out Guid pIID)
            {
                pIID = typeof(_ISaxCommEvents).GUID;
            }

            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
            {
                ppCPC = _owner;
            }

            public void EnumConnections(out IEnumConnections ppEnum)
            {
                throw new NotSupportedException();
            }
        }
    }
}
