/*
 * The context a terminal state works against. It reads and sets the current TerminalState and sees
 * the CTS and DSR holding signals. It pushes received characters, raises AT and connection events,
 * and opens or closes the COM port.
 */
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM.Terminal
{
    interface ITerminalStateContext
    {
        //Gets / Sets
        List<string> EventHeaders { get; }
        TerminalState State { get; set; }
        bool CTSHolding { get; }
        bool DSRHolding { get; }
        int PrimaryTimeout { get; set; }

        //Methods
        void Push(string characters, bool asLine);
        void RaiseATEvent(string header, string line);
        void CloseComPort();
        bool OpenComPort(int port);
        void ClearInput();
        void RaiseConnectionChange(bool connected);
    }
}
