/*
 * Event data that carries one ActionInvokeType, set at construction and read-only outside the
 * class.
 */
using System;

namespace LanriNia.Communicator.Email.Utilities
{
    internal class SendReceiveEmailInvokeTypeEventArgs : EventArgs
    {
        public ActionInvokeType InvokeType { get; private set; }

        public SendReceiveEmailInvokeTypeEventArgs(ActionInvokeType invokeType)
        {
            InvokeType = invokeType;
        }

    }
}
