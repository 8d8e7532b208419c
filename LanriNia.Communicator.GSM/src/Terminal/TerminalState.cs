/*
 * Models a serial modem terminal as states that share one ITerminalStateContext, which holds the
 * current State and does the port and I/O work. From the no-port state, OpenPort moves to
 * not-connected, and EstablishCommunication there sends AT and moves to idle once an OK line
 * arrives. From idle, PutCommand with waiting moves to processing-command, and WaitForCommand
 * returns to idle. A lasting CTS or DSR drop sends idle or processing to not-connected, and
 * ClosePort in any of these states returns to the no-port state. Waiting loops pump Windows Forms
 * messages with Application.DoEvents while polling flags that ProcessInput or AbortCommand set.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMContracts.Utils;

namespace LanriNia.Communicator.GSM.Terminal
{
    /// <summary>
    /// Each virtual method is the default a state keeps unless it overrides it. Command, port and
    /// wait calls throw, signal and abort events do nothing, and EstablishCommunication returns
    /// false.
    /// </summary>
    internal abstract class TerminalState : IDisposable
    {
        #region Properties
        /// <summary>
        /// States replace one another by assigning Context.State, and each new state is built with
        /// this same context.
        /// </summary>
        private ITerminalStateContext _context;
        #endregion

        #region Abstract Methods
        /// <summary>
        /// Called by Dispose; the states here only set a disposed flag in it.
        /// </summary>
        protected abstract void CleanUp();

        #endregion

        #region Constructor
        protected TerminalState(ITerminalStateContext context)
        {
            _context = context;
        }
        #endregion

        #region Methods
        protected ITerminalStateContext Context
        {
            get { return _context; }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose()
        /// </summary>
        public void Dispose()
        {
            // Cleanup reasources
            CleanUp();
            // The finalizer does not need to run any more
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Virtual Methods

        /// <summary>
        /// ProcessInput
        /// </summary>
        /// <param name="unprocessedInput"></param>
        internal virtual void ProcessInput(InputCollection unprocessedInput)
        {
            //search for all events
            for (int i = unprocessedInput.Count - 1; i >= 0; i--)
            {
                // Lines are walked from last to first so RemoveAt never shifts a line still to be
                // visited. The first event header a line starts with removes that line and raises
                // the event with the header and full line. The break keeps the line from matching
                // a second header.
                foreach (string s in Context.EventHeaders)
                {
                    if (unprocessedInput[i].StartsWith(s))
                    {
                        string line = unprocessedInput[i];
                        unprocessedInput.RemoveAt(i);
                        Context.RaiseATEvent(s, line);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// PutCommand
        /// </summary>
        /// <param name="command"></param>
        /// <param name="wait">true - ожидать ответ</param>
        /// <param name="unfinishedLineTerminators">индикаторы ответа - подполей строки, действующие вне зависимости от строки</param>
        /// <param name="responseTerminators">индикаторы ответа - полей строк</param>
        internal virtual void PutCommand(string command, bool wait, string unfinishedLineTerminators, params string[] responseTerminators)
        {
            // Only the idle state accepts commands; the other states here throw.
            throw new InvalidStateException();
        }

        /// <summary>
        /// PutCommand
        /// </summary>
        /// <param name="command"></param>
        /// <param name="wait"></param>
        internal virtual void PutCommand(string command, bool wait)
        {
            // None of the states below override this overload, so calling it on any of them
            // throws.
            throw new InvalidStateException();
        }

        /// <summary>
        /// OpenPort
        /// </summary>
        /// <param name="PortNumber"></param>
        /// <returns></returns>
        internal virtual bool OpenPort(int PortNumber)
        {
            // Only the no-port state opens a port; the other states throw.
            throw new InvalidStateException();
        }


        /// <summary>
        /// ClosePort
        /// </summary>
        internal virtual void ClosePort()
        {
            // None of the states here override ClosePort, so in each of them it closes the port,
            // discards buffered input and drops to the no-port state.
            Context.CloseComPort();
            Context.ClearInput();
            Context.State = new TerminalNoCommunicationEstablishedState(Context);
        }


        /// <summary>
        /// WaitForCommand
        /// </summary>
        /// <param name="timeOutTimeSpan"></param>
        /// <returns></returns>
        internal virtual TerminalCommandOutput WaitForCommand(TimeSpan timeOutTimeSpan)
        {
            // Only the processing-command state has a result to wait for.
            throw new InvalidStateException();
        }

        /// <summary>
        /// OnCTSChanged
        /// </summary>
        internal virtual void OnCTSChanged()
        {
        }


        /// <summary>
        /// OnDSRChanged
        /// </summary>
        internal virtual void OnDSRChanged()
        {
        }

        /// <summary>
        /// EstablishCommunication
        /// </summary>
        /// <param name="timeOutTimeSpan"></param>
        /// <returns></returns>
        internal virtual bool EstablishCommunication(TimeSpan timeOutTimeSpan)
        {
            // The no-port state keeps this false, idle and processing answer true, and only the
            // not-connected state actually probes the device.
            return false;
        }

        
        /// <summary>
        /// EstablishCommunication
        /// </summary>
        /// <returns></returns>
        internal virtual bool EstablishCommunication()
        {
            return false;
        }

        /// <summary>
        /// CarrierChanged
        /// </summary>
        /// <param name="cdHolding"></param>
        internal virtual void CarrierChanged(bool cdHolding)
        {
        }

        /// <summary>
        /// AbortCommand
        /// </summary>
        internal virtual void AbortCommand()
        {
        }

        /// <summary>
        /// ForceCommand
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        internal virtual bool ForceCommand(string command)
        {
            // Pushes with true, the same flag PutCommand uses for ordinary commands. No response
            // is awaited and the state does not change. The no-port state overrides this to
            // refuse.
            _context.Push(command, true);
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Reached once communication is confirmed: input is scanned for events, commands can be sent,
    /// and signal changes can move it back to not-connected.
    /// </summary>
    internal class TerminalIdleState : TerminalState
    {
        #region Fields
        bool _disposed = false;
        #endregion
        
        #region Constructor
        internal TerminalIdleState(ITerminalStateContext context)
            : base(context)
        {
        }

        // desctructor
        ~TerminalIdleState()
        {
            // The finalizer and Dispose both go through CleanUp, which only sets _disposed, so
            // running both has no further effect.
            CleanUp();
        }
        #endregion
        
        #region TerminalState Members

        /// <summary>
        /// CleanUp
        /// </summary>
        protected override void CleanUp()
        {
            if (!_disposed)
            {
                _disposed = true;
            }
        }

        /// <summary>
        /// ProcessInput
        /// </summary>
        /// <param name="unprocessedInput"></param>
        internal override void ProcessInput(InputCollection unprocessedInput)
        {
            // A null collection is ignored.
            if (unprocessedInput != null)
            {
                base.ProcessInput(unprocessedInput);
                // Runs after the event pass, so event lines are raised and removed before
                // ClearFinishedLines is called.
                unprocessedInput.ClearFinishedLines();
            }
        }

        /// <summary>
        /// PutCommand
        /// </summary>
        /// <param name="commandLine"></param>
        /// <param name="wait"></param>
        /// <param name="unfinishedLineTerminator"></param>
        /// <param name="responseTerminators"></param>
        internal override void PutCommand(string commandLine, bool wait, string unfinishedLineTerminator, params string[] responseTerminators)
        {
            // A command ending in '&' or Ctrl-Z (0x1A) is pushed with false; anything else,
            // including a null or empty command, is pushed with true. The emptiness check comes
            // first, so the last-character test never runs on an empty string.
            if (!String.IsNullOrEmpty(commandLine) && (commandLine.EndsWith(Convert.ToString('&')) || commandLine[ commandLine.Length - 1 ] == '\x1a'))
                // PDU-sms, don't add additional <CR><LF> after sent
                // and don't wait for <CR><LF> after sms sending confirmation
                Context.Push(commandLine, false);
            else
                Context.Push(commandLine, true);
            // Without wait the state stays idle and any reply goes through idle's ProcessInput.
            // With wait, the new state records the command line to skip its echo.
            if (wait)
            {
                Context.State = new TerminalProcessingCommandState(Context, commandLine, unfinishedLineTerminator, responseTerminators);
            }
        }

        /// <summary>
        /// OnCTSChanged
        /// </summary>
        internal override void OnCTSChanged()
        {
            // A low CTS is checked again after 50 ms, so a brief dip does not change the state.
            if (!Context.CTSHolding)
            {
                FormTimerThreading.Delay(TimeSpan.FromMilliseconds(50));
                if (!Context.CTSHolding)
                {
                    Context.State = new TerminalNotConnectedState(Context);
                }
            }
        }

        /// <summary>
        /// OnDSRChanged
        /// </summary>
        internal override void OnDSRChanged()
        {
            if (!Context.DSRHolding)
            {
                FormTimerThreading.Delay(TimeSpan.FromMilliseconds(50));
                if (!Context.CTSHolding)
                {
                    Context.State = new TerminalNotConnectedState(Context);
                }
            }
        }

        /// <summary>
        /// EstablishCommunication
        /// </summary>
        /// <param name="timeOutTimeSpan"></param>
        /// <returns></returns>
        internal override bool EstablishCommunication(TimeSpan timeOutTimeSpan)
        {
            // Already communicating, so there is nothing to establish.
            return true;
        }


        /// <summary>
        /// EstablishCommunication
        /// </summary>
        /// <returns></returns>
        internal override bool EstablishCommunication()
        {
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Port is open but no modem reply is confirmed yet; EstablishCommunication sends AT and waits
    /// for an OK line.
    /// </summary>
    internal class TerminalNotConnectedState : TerminalState
    {
        #region Fields
        /// <summary>
        /// Written by ProcessInput and polled by EstablishCommunication.
        /// </summary>
        bool _communicationEstablished;
        bool _disposed = false;
        #endregion

        #region Constructor
        internal TerminalNotConnectedState(ITerminalStateContext context)
            : base(context)
        {
        }
        #endregion

        #region TerminalState Members

        /// <summary>
        /// CleanUp()
        /// </summary>
        protected override void CleanUp()
        {
            if (!_disposed)
            {
                _disposed = true;
            }
        }

        /// <summary>
        /// ProcessInput
        /// </summary>
        /// <param name="unprocessedInput"></param>
        internal override void ProcessInput(InputCollection unprocessedInput)
        {
            bool commRestored = false;

            int index = 0;
            // index never advances, so each non-OK line is removed from the front until an OK line
            // or the end. Example: ["AT", "OK"] drops "AT", sees "OK", clears the rest and sets
            // the flag. ["ERROR"] ends empty with the flag false.
            while ( index < unprocessedInput.Count)
            {
                 if (unprocessedInput[index].StartsWith("OK"))
                 {
                    unprocessedInput.Clear();
                    commRestored = true;
                    break;
                 }
                 else
                     unprocessedInput.RemoveAt(0);
            }
            // Each call overwrites the flag, so a later batch without OK turns true back to false
            // if EstablishCommunication has not polled it yet.
            _communicationEstablished = commRestored;
        }


        /// <summary>
        /// EstablishCommunication
        /// </summary>
        /// <returns></returns>
        internal override bool EstablishCommunication()
        {
            // PrimaryTimeout is taken as a number of seconds.
            return EstablishCommunication(TimeSpan.FromSeconds(Context.PrimaryTimeout));
        }


        /// <summary>
        /// EstablishCommunication
        /// </summary>
        /// <param name="timeOutTimeSpan"></param>
        /// <returns></returns>
        internal override bool EstablishCommunication(TimeSpan timeOutTimeSpan)
        {
            // Old input is cleared before AT goes out, so an earlier OK cannot count as the reply.
            Context.ClearInput();
            Context.Push("AT", true);
            DateTime start = DateTime.Now;
            // Loops while the elapsed time is at most the timeout, pumping window messages so
            // queued work can run and set the flag. The caller is blocked for up to the full
            // timeout.
            while (timeOutTimeSpan.CompareTo(DateTime.Now.Subtract(start)) >= 0)
            {         
                if (_communicationEstablished)
                {
                    // On success the state replaces itself with idle before returning true; on
                    // timeout it stays not-connected.
                    Context.State = new TerminalIdleState(Context);
                    return true;
                }
                Application.DoEvents();
            }
            return false;
        }
        #endregion
    }

    /// <summary>
    /// No port is open: input is ignored, ForceCommand is refused and OpenPort is the way forward.
    /// </summary>
    internal class TerminalNoCommunicationEstablishedState : TerminalState
    {
        #region Fields
        bool _disposed = false;
        #endregion

        #region Constructor
        internal TerminalNoCommunicationEstablishedState(ITerminalStateContext context)
            : base(context)
        {
        }
        #endregion

        #region TerminalState Members

        /// <summary>
        /// CleanUp()
        /// </summary>
        protected override void CleanUp()
        {
            if (!_disposed)
            {
                _disposed = true;
            }
        }

        /// <summary>
        /// ProcessInput
        /// </summary>
        /// <param name="unprocessedInput"></param>
        internal override void ProcessInput(InputCollection unprocessedInput)
        {
            
        }


        /// <summary>
        /// OpenPort
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        internal override bool OpenPort(int port)
        {
            // Any exception from opening the port is reported as false and leaves this state in
            // place.
            try {
                bool ok = Context.OpenComPort(port);
                if (ok)
                {
                    Context.State = new TerminalNotConnectedState(Context);
                }
                return ok;
            }
            catch { return false; }
        }

        internal override bool ForceCommand(string command)
        {
            // Without a port nothing is pushed.
            return false;
        }
        #endregion
    }

    /// <summary>
    /// Active while a sent command waits for its terminating line. It collects output lines, and
    /// WaitForCommand hands the result back and returns to idle.
    /// </summary>
    internal class TerminalProcessingCommandState : TerminalState
    {
        #region Fields
        /// <summary>
        /// Holds the command line, collected lines, terminator line and result code that
        /// WaitForCommand returns.
        /// </summary>
        TerminalCommandOutput _commandResult;
        /// <summary>
        /// Set once a terminator, the unfinished-line marker or a lost connection ends the command.
        /// After that, ProcessInput only runs the event pass.
        /// </summary>
        bool _processed = false;
        /// <summary>
        /// Set by AbortCommand and polled by WaitForCommand.
        /// </summary>
        bool _aborted;
        string[] _responseTerminators;
        /// <summary>
        /// Compared with the collection's UnfinishedLine; an empty string turns that check off.
        /// </summary>
        string _unfinishedLineResponseTerminator;
        bool _disposed = false;
        #endregion

        #region Constructor
        public TerminalProcessingCommandState(ITerminalStateContext context, string commandLine, 
            string unfinishedLineResponseTerminator, params string[] responseTerminators)
            : base(context)
        {
            _commandResult = new TerminalCommandOutput(commandLine);
            this._responseTerminators = responseTerminators;
            this._unfinishedLineResponseTerminator = unfinishedLineResponseTerminator;
        }
        #endregion

        #region TerminalState Members
        /// <summary>
        /// CleanUp()
        /// </summary>
        protected override void CleanUp()
        {
            if (!_disposed)
            {
                _disposed = true;
            }
        }

        /// <summary>
        /// The text the command was sent with; ProcessInput compares lines against it to skip the
        /// echo.
        /// </summary>
        public string CommandLine
        {
            get { return _commandResult.CommandLine; }
        }

        /// <summary>
        /// ProcessInput
        /// </summary>
        /// <param name="unprocessedInput"></param>
        internal override void ProcessInput(InputCollection unprocessedInput)
        {
            // Event lines are raised and removed first, so they never end up as command output.
            base.ProcessInput(unprocessedInput);
            if (!_processed)
            {
                // When the pending partial line equals the marker, the command finishes with "OK"
                // as terminator and the collection is cleared, leaving the loop below nothing to
                // do.
                if ( _unfinishedLineResponseTerminator != "" &&  unprocessedInput.UnfinishedLine == _unfinishedLineResponseTerminator )
                {
                    _commandResult.TerminatorLine = "OK";
                    _commandResult.Result = TerminalCommandOutputResult.ExecutionFinished;
                    _processed = true;
                    unprocessedInput.Clear();
                }
                int index = 0;
                // index stays 0, so every line is removed from the front whether or not it is
                // kept. Lines after the terminator in the same batch are dropped too, because
                // _processed blocks AddLine.
                while (index < unprocessedInput.Count)
                {
                    // With no terminators the first remaining line ends the command with an empty
                    // TerminatorLine and is not added as output.
                    if (_responseTerminators.Length == 0)
                    {
                        _commandResult.TerminatorLine = "";
                        _commandResult.Result = TerminalCommandOutputResult.ExecutionFinished;
                        _processed = true;
                    }
                    else
                    {
                        foreach (string finish in _responseTerminators)
                        {
                            // Each terminator is matched as a case-insensitive prefix, and a
                            // matching line is stored as TerminatorLine rather than as output.
                            // Example: for AT+CSQ with OK and ERROR, the batch AT+CSQ, +CSQ:
                            // 20,99, OK gives one output line, +CSQ: 20,99, and TerminatorLine OK.
                            if (unprocessedInput[index].ToUpper().StartsWith(finish.ToUpper()))
                            {
                                _commandResult.TerminatorLine = unprocessedInput[index];
                                _commandResult.Result  =TerminalCommandOutputResult.ExecutionFinished;
                                _processed = true;
                            }
                        }
                    }
                    // The echo is matched by exact text, so an echo that differs in case or
                    // spacing is kept as output.
                    if (!_processed && unprocessedInput[index] != _commandResult.CommandLine)
                    {
                        _commandResult.AddLine(unprocessedInput[index]);
                    }
                    unprocessedInput.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// WaitForCommand
        /// </summary>
        /// <param name="timeOutTimeSpan"></param>
        /// <returns></returns>
        internal override TerminalCommandOutput WaitForCommand(TimeSpan timeOutTimeSpan)
        {
            // If ProcessInput already finished the command, the result it set is returned at once.
            if (!_processed)
            {
                DateTime start = DateTime.Now;
                // TimeOut is preset and stays the result if time runs out. An abort overwrites it
                // with Aborted, and completion leaves the value that ProcessInput or a signal
                // handler set.
                _commandResult.Result = TerminalCommandOutputResult.TimeOut;
                // Polls up to the timeout while pumping window messages so input and signal
                // handlers can run; the abort flag is checked before completion.
                while (timeOutTimeSpan.CompareTo(DateTime.Now.Subtract(start)) >= 0)
                {
                    if (_aborted)
                    {
                        _commandResult.Result = TerminalCommandOutputResult.Aborted;
                        break;
                    }
                    if (_processed)
                        break;
                    Application.DoEvents();
                }
            }
            // Goes back to idle on completion, timeout or abort; a not-connected state set by a
            // CTS/DSR change is kept.
            if (_commandResult.Result != TerminalCommandOutputResult.NoConnection)
                Context.State = new TerminalIdleState(Context);
            return _commandResult;
        }

        /// <summary>
        /// OnCTSChanged
        /// </summary>
        internal override void OnCTSChanged()
        {
            if (!Context.CTSHolding)
            {
                // Give it another chance 50 ms 
                FormTimerThreading.Delay(TimeSpan.FromMilliseconds(50));
                if (!Context.CTSHolding)
                {
                    // Marking the command processed ends WaitForCommand's loop with NoConnection,
                    // which also stops it from switching the state back to idle.
                    _commandResult.Result = TerminalCommandOutputResult.NoConnection;
                    _processed = true;
                    Context.State = new TerminalNotConnectedState(Context);
                }
            }
        }

        /// <summary>
        /// OnDSRChanged
        /// </summary>
        internal override void OnDSRChanged()
        {
            if (!Context.DSRHolding)
            {
                // Give it another chance..
                FormTimerThreading.Delay(TimeSpan.FromMilliseconds(50));
                
                if (!Context.CTSHolding)
                {
                    _commandResult.Result = TerminalCommandOutputResult.NoConnection;
                    _processed = true;
                    Context.State = new TerminalNotConnectedState(Context);
                }
            }
        }

        /// <summary>
        /// EstablishCommunication
        /// </summary>
        /// <param name="timeOutTimeSpan"></param>
        /// <returns></returns>
        internal override bool EstablishCommunication(TimeSpan timeOutTimeSpan)
        {
            // A command in progress means communication is already up.
            return true;
        }


        /// <summary>
        /// EstablishCommunication
        /// </summary>
        /// <returns></returns>
        internal override bool EstablishCommunication()
        {
            return true;
        }

        /// <summary>
        /// AbortCommand
        /// </summary>
        internal override void AbortCommand()
        {
            // Only sets a flag: the command already pushed is not withdrawn, and the abort takes
            // effect at WaitForCommand's next poll.
            _aborted = true;
        }
        #endregion
    }
}
