using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM.Terminal
{
    /// <summary>
    /// Allows a client to communicate with a device attached through a serial port.
    /// Events are exposed to state any time a line is received that begins with any
    /// of the headers designated in EventHeaders.
    /// </summary>
    interface ITerminal : IDisposable
    {
        event ATEventHandler ATEvent;

        //Gets
        List<string> EventHeaders { get; }
        /// <summary>
        /// The unit is not stated by this interface.
        /// </summary>
        int PrimaryTimeout { get; set; }
        bool PortOpen { get; }
        
        //Methods
        void ClosePort();
        /// <summary>
        /// Returns whether the device answered within the given time.
        /// </summary>
        bool EstablishCommunication(TimeSpan timeOutTimeSpan);
        bool EstablishCommunication();
        bool IsAvailablePort(int nComport);
        bool OpenPort(int port);
        TerminalCommandOutput PutCommand(ITerminalCommand command, bool wait);
        TerminalCommandOutput PutCommand(ITerminalCommand command);
        /// <summary>
        /// repeatCount sets how many times the command is sent when there is no reply.
        /// </summary>
        TerminalCommandOutput PutCommand(ITerminalCommand command, bool wait, TimeSpan timeOutTimeSpan, int repeatCount);
        void ClearInput();
        void ClearOutput();
        /// <summary>
        /// Returns whether the running command stopped within wait.
        /// </summary>
        bool AbortCommand(TimeSpan wait);
        bool ForceCommand(ITerminalCommand command);
    }
}
