/*
 * Event arguments carrying one message id, which can only be set through the constructor.
 */
using System;

namespace LanriNia.Communicator.GSMContracts
{
    public class MessageStoreEventArgs : EventArgs
    {
        public MessageStoreEventArgs(string messageId)
        {
            MessageId = messageId;
        }

        public string MessageId { get; private set; }
    }
}
