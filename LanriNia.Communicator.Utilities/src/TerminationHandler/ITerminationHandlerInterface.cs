using System;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.Utilities.TerminationHandler
{
    /// <summary>
    /// What the host calls on TerminationHandler through COM.
    /// </summary>
    [ComVisible(true)]
    [Guid("5C7E2B0E-3B7C-4E5A-9D41-6B2F0C8E1A77")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITerminationHandlerInterface
    {
        void BeginNoTerminationSection();

        void EndNoTerminationSection();

        bool CanTerminate();

        bool ReceivedTerminationRequest();

        void OnReceivedTerminateMessage(Int32 hWnd);
    }
}
