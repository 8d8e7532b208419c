/*
 * Wraps a SaxComm serial port and routes nearly every terminal operation through the current
 * TerminalState, which can be swapped through the State setter. Incoming data flows from the
 * SaxComm Receive event into the shared _unprocessedInput collection and then to the state's
 * ProcessInput; a state swap passes the same collection to the new state. Outgoing commands go
 * through PutCommand to the state, optionally followed by WaitForCommand, while OpenComPort, Push,
 * CloseComPort and the buffer clears talk to SaxComm directly. ATEvent and ConnectionChanged are
 * raised through RaiseATEvent and RaiseConnectionChange, and Dispose or the finalizer closes the
 * port.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using LanriNia.Communicator.GSMContracts.Utils;

using LanriNia.Communicator.GSMContracts;
using CommStudio;


namespace LanriNia.Communicator.GSM.Terminal
{
  //================================================================================

  internal class SaxVB6Terminal : ITerminal, ITerminalStateContext
  {
    /// <summary>
    /// Input from the port that has been queued for the current state; both the receive handler and
    /// the State setter pass it to ProcessInput.
    /// </summary>
    private InputCollection _unprocessedInput = null;


    private SaxComm _saxComm = null;
    private TerminalState _state = null;

    /// <summary>
    /// Timeout in seconds for the PutCommand overloads that take no TimeSpan; for example, the
    /// default 1 becomes TimeSpan.FromSeconds(1).
    /// </summary>
    private int _primaryTimeout = 1;

    private List<string> _headers = null;

    #region Constructor, Destructor, Final Clean Up

    public SaxVB6Terminal()
    {
      _unprocessedInput = new InputCollection();
      _headers = new List<string>();

      // basic state
      _state = new TerminalNoCommunicationEstablishedState(this);

      // The three SaxComm handlers are attached here, so receive and line-change events reach
      // whichever state is current.
      _saxComm = new SaxComm();
      _saxComm.Receive += _saxComm_Receive;
      _saxComm.CTSChanged += _saxComm_CTSChanged;
      _saxComm.DSRChanged += _saxComm_DSRChanged;
    }

    /// <summary>
    /// Shared by Dispose and the finalizer: disposes the current state, closes the port while
    /// ignoring any exception from the close, and drops the field references.
    /// </summary>
    private void CleanUp()
    {
      if (_state != null)
      {
        _state.Dispose();
        _state = null;
      }

      if (_saxComm != null)
      {
        try
        {
          _saxComm.PortOpen = false;
        }
        catch (Exception)
        {
        }
      }
      _saxComm = null;
      _unprocessedInput = null;

      if (_headers != null)
      {
        _headers.Clear();
        _headers = null;
      }
    }

    public void Dispose()
    {
      CleanUp();
      // CleanUp has already run, so the finalizer is suppressed to avoid a second CleanUp pass.
      GC.SuppressFinalize(this);
    }

    ~SaxVB6Terminal()
    {
      CleanUp();
    }

    #endregion Constructor, Destructor, Final Clean Up


    /// <summary>
    /// Returns the live list instance, so callers that add or remove headers change the terminal's
    /// own list.
    /// </summary>
    public List<string> EventHeaders
    {
      get
      {
        return _headers;
      }
    }

    public TerminalState State
    {
      get
      {
        return _state;
      }
      set
      {
        // The new state is installed before the old one is disposed, and the pending input is then
        // offered to it. Input received before the switch is therefore not left waiting for the
        // next Receive event.
        TerminalState oldState = _state;
        _state = value;
        if (oldState != null)
        {
          oldState.Dispose();
        }

        if (_state != null)
        {
          _state.ProcessInput(_unprocessedInput);
        }
      }
    }

    public bool PortOpen
    {
      get
      {
        return _saxComm.PortOpen;
      }
    }
    public int PrimaryTimeout
    {
      get
      {
        return _primaryTimeout;
      }
      set
      {
        _primaryTimeout = value;
      }
    }
    public bool CTSHolding
    {
      get
      {
        return _saxComm.CTSHolding;
      }
    }
    public bool DSRHolding
    {
      get
      {
        return _saxComm.DSRHolding;
      }
    }

    //-------------------------------------------------------------

    private void _saxComm_Receive()
    {
      try
      {
        string recvAscii = "";
        // Input is read only when the driver reports buffered data; otherwise recvAscii stays
        // empty and the method returns below.
        if (_saxComm.InBufferCount > 0)
        {
          recvAscii = _saxComm.Input.ToString();
        }
        recvAscii.Replace("\0", "");
        recvAscii.Replace("?", "");
        if (string.IsNullOrEmpty(recvAscii))
        {
          return;		//count==0.
        }

        LogCommunication(recvAscii);

        // The text is queued before the state runs, so the state sees it together with any input
        // still waiting in the collection.
        _unprocessedInput.Push(recvAscii);
        _state.ProcessInput(_unprocessedInput);
      }
      catch (Exception ex)
      {
        // Exceptions are logged and not rethrown, so a failure while handling one read does not
        // propagate out of the event.
        LogFactory.RaiseLogEvent("SaxTerminal.Receive", "Exception", ex.Message, LogLevel.Error);
      }
    }

    
    //-------------------------------------------------------------

    #region Communication Event Forwarders

    private void _saxComm_CTSChanged()
    {
      try
      {
        LogFactory.RaiseLogEvent("SaxTerminal", "CTSChanged", "", LogLevel.Minor);
        // The CTS and DSR handlers only log and forward to the state, which decides what the line
        // change means.
        _state.OnCTSChanged();
      }
      catch (Exception ex)
      {
        LogFactory.RaiseLogEvent("SaxTerminal.CTSChanged", "Exception", ex.Message, LogLevel.Error);
      }
    }

    //-------------------------------------------------------------

    private void _saxComm_DSRChanged()
    {
      try
      {
        LogFactory.RaiseLogEvent("SaxTerminal", "DSRChanged", "", LogLevel.Minor);
        _state.OnDSRChanged();
      }
      catch (Exception ex)
      {
        LogFactory.RaiseLogEvent("SaxTermininal.DSRChanged", "Exception", ex.Message, LogLevel.Error);
      }
      
    }
    
    #endregion Communication Event Forwarders

    #region Terminal Event Forwarders

    //-------------------------------------------------------------

    #endregion Terminal Event Forwarders

    //-------------------------------------------------------------

    #region Terminal Usage Functions

    public TerminalCommandOutput PutCommand(ITerminalCommand command, bool wait)
    {
      // Both short overloads use PrimaryTimeout seconds and a single attempt; this one lets the
      // caller skip waiting, in which case the result is null.
      return PutCommand(command, wait, TimeSpan.FromSeconds(_primaryTimeout), 1);
    }

    public TerminalCommandOutput PutCommand(ITerminalCommand command)
    {
      return PutCommand(command, true, TimeSpan.FromSeconds(_primaryTimeout), 1);
    }

    /// <summary>
    /// Sends the command up to repeatCount times, stopping at the first wait that ends with
    /// ExecutionFinished. For example, with repeatCount 3, a timeout on the first wait and success
    /// on the second sends twice and returns the second output. Returns the last output, or null
    /// when wait is false or repeatCount is below 1.
    /// </summary>
    public TerminalCommandOutput PutCommand(ITerminalCommand command, bool wait, TimeSpan timeOutTimeSpan, int repeatCount)
    {   
      LogFactory.RaiseLogEvent("SaxTerminal", "PutCommand", command.CommandLine, LogLevel.Minor);

      TerminalCommandOutput ret = null;

      for (int i = 0; i < repeatCount; i++)
      {
        _state.PutCommand(command.CommandLine, wait, command.UnfinishedLineResponseTerminator, command.ResponseTerminators);

        if (wait)
        {
          ret = _state.WaitForCommand(timeOutTimeSpan);

          if (ret.Result == TerminalCommandOutputResult.ExecutionFinished)
          {
            // nos rompimos en el for
            break;
          }
        }
      }

      return ret;
    }

    public bool OpenPort(int port)
    {
      LogFactory.RaiseLogEvent("SaxTerminal", "OpenPort", port.ToString(), LogLevel.Minor);
      // Goes through the state, unlike OpenComPort, which configures and opens the SaxComm port
      // directly.
      return _state.OpenPort(port);
    }
    public void ClosePort()
    {
      // The stack trace is logged so the log shows which caller closed the port.
      LogFactory.RaiseLogEvent("SaxTerminal", "ClosePort", Environment.StackTrace, LogLevel.Minor);
      _state.ClosePort();
    }
    //-------------------------------------------------------------
    public bool IsAvailablePort(int nComport)
    {
        // Lower-cases each entry and requires an exact match with "com" plus the number: nComport
        // 3 matches "COM3" but not "COM30".
        for (int i = 0; i < _saxComm.CommPorts.Count; i++)
        {
            if (_saxComm.CommPorts[i].ToLower() == "com" + nComport)
            {
                return true;
            }
        }
        return false;
    }
    
    //-------------------------------------------------------------

    public bool EstablishCommunication(TimeSpan timeOutTimeSpan)
    {
      // Both overloads only log and delegate; the state decides whether communication is
      // established and what timeout the parameterless form uses.
      LogFactory.RaiseLogEvent("SaxTerminal", "EstablishCommunication", timeOutTimeSpan.ToString(), LogLevel.Minor);

      return _state.EstablishCommunication(timeOutTimeSpan);
    }

    public bool EstablishCommunication()
    {
      LogFactory.RaiseLogEvent("SaxTerminal", "EstablishCommunication", "", LogLevel.Minor);

      return _state.EstablishCommunication();
    }

    //-------------------------------------------------------------

    public bool AbortCommand(TimeSpan wait)
    {
      LogFactory.RaiseLogEvent("SaxTerminal", "AbortCommand", wait.ToString(), LogLevel.Minor);

      // The abort is only requested here; completion is detected by polling until the state
      // becomes TerminalIdleState.
      _state.AbortCommand();

      // The deadline is fixed from this single timestamp, and the loop polls about every 50 ms
      // until it passes. The check after the loop catches a switch made during the last delay.
      DateTime now = DateTime.Now;
      while (now.Add(wait) > DateTime.Now)
      {
        if (_state is TerminalIdleState)
        {
          return true;
        }

        FormTimerThreading.Delay(TimeSpan.FromMilliseconds(50));
      }
      return (_state is TerminalIdleState);
    }
    public bool ForceCommand(ITerminalCommand command)
    {
      // Delegates straight to the state without logging or waiting, and returns the state's
      // answer.
      return _state.ForceCommand(command.CommandLine);
    }

    #endregion Terminal Usage Functions

    public event ATEventHandler ATEvent;
    public delegate void ConnectionChangedHandler(bool connected);
    public event ConnectionChangedHandler ConnectionChanged;

    /// <summary>
    /// Logs, then forwards the header and line to ATEvent subscribers; only the log entry is
    /// written when none are attached.
    /// </summary>
    public void RaiseATEvent(string header, string eventLine) // friend
    {
      LogFactory.RaiseLogEvent("SaxTerminal", "RaiseAtEvent", header + ":" + eventLine, LogLevel.Minor);

      if (ATEvent != null)
      {
        ATEvent(header, eventLine);
      }
    }
    public void RaiseConnectionChange(bool connected) // friend
    {
      LogFactory.RaiseLogEvent("SaxTerminal", "RaiseConnectionChanged", connected.ToString(), LogLevel.Minor);

      if (ConnectionChanged != null)
      {
        ConnectionChanged(connected);
      }
    }
    /// <summary>
    /// Closes the SaxComm port directly, bypassing the state; a failure is logged rather than
    /// thrown.
    /// </summary>
    public void CloseComPort()
    {
      LogFactory.RaiseLogEvent("SaxTerminal", "CloseComPort", Environment.StackTrace, LogLevel.Minor);
      try
      {
        _saxComm.PortOpen = false;
      }
      catch (Exception e)
      {
        LogFactory.RaiseLogEvent("MSCommTerminal.CloseComPort", e.Message, e.StackTrace, LogLevel.Error);
      }
    }
    public bool OpenComPort(int port)
    {
      LogFactory.RaiseLogEvent("SaxTerminal", "OpenComPort", port.ToString(), LogLevel.Minor);

      // All settings are applied before PortOpen is set to true: 115200 baud, no parity, 8 data
      // bits, 1 stop bit, with RTS plus XOn/XOff handshaking.
      _saxComm.Settings = "115200,N,8,1";
      _saxComm.CommPort = port;
      _saxComm.RThreshold = 1;
      _saxComm.SThreshold = 1;

      _saxComm.InBufferSize = 32768; // In bytes
      _saxComm.OutBufferSize = 4096;

      _saxComm.InputLen = 0;
      _saxComm.InputMode = CommInputMode.comInputModeText;
      _saxComm.Handshaking = Handshaking.comHandshakeRTSXOnXOff;

      // The driver replaces bytes with parity errors by "?" and discards null bytes.
      _saxComm.ParityReplace = "?";
      _saxComm.NullDiscard = true;

      _saxComm.RTSEnable = true;
      _saxComm.DTREnable = true;

      _saxComm.AutoReceive = false; // We use our own receive on input threshold reached.	
      _saxComm.PortOpen = true;

      // The 200 ms pause and DoEvents give the port time to settle and pending messages a chance
      // to run before PortOpen is read back as the result.
      FormTimerThreading.Delay(TimeSpan.FromMilliseconds(200));
      Application.DoEvents();

      return (_saxComm != null ? _saxComm.PortOpen : false);
    }

    public void Push(string characters, bool asLine)
    {
      LogFactory.RaiseLogEvent("SaxTerminal", "Push", characters, LogLevel.Minor);

      // Characters outside ASCII become "?" through the ASCII encoder's default replacement, so
      // "café" is sent as "caf?".
      Encoding ascii = Encoding.ASCII;
      Encoding unicode = Encoding.Unicode;

      // Convert the unicode string to an array of ASCII bytes.
      byte[] unicodeBytes = unicode.GetBytes(characters);
      byte[] asciiBytes = Encoding.Convert(unicode, ascii, unicodeBytes);

      // Convert the new byte[] into a char[] and then into a string.
      char[] asciiChars = new char[ascii.GetCharCount(asciiBytes, 0, asciiBytes.Length)];
      ascii.GetChars(asciiBytes, 0, asciiBytes.Length, asciiChars, 0);
      string asciiString = new string(asciiChars);


      // Push the ascii
      if (asLine)
      {
        _saxComm.OutputLine = asciiString;
      }
      else
      {
        _saxComm.Output = asciiString;
      }
      LogCommunication(asciiString);
    }

    //-------------------------------------------------------------

    public void ClearInput()
    {
      LogFactory.RaiseLogEvent("SaxTerminal", "ClearInput", "", LogLevel.Minor);
      // Only the driver's receive buffer is cleared; text already queued in _unprocessedInput is
      // kept.
      _saxComm.InBufferCount = 0;
    }
    public void ClearOutput()
    {
      LogFactory.RaiseLogEvent("SaxTerminal", "ClearOutput", "", LogLevel.Minor);
      _saxComm.OutBufferCount = 0;
    }

    //-------------------------------------------------------------

    private static void LogCommunication(string asciiString)
    {
    }
  }
}
