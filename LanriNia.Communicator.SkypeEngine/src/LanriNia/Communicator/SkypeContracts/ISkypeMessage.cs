using System;

namespace LanriNia.Communicator.SkypeContracts
{
    /// <summary>
    /// One chat message; Receiver holds the conversation id.
    /// </summary>
    public interface ISkypeMessage
    {
        string Body { get; set; }
        IContact Sender { get; set; }
        DateTime Timestamp { get; set; }
        string Receiver { get; set; }
        bool IsCallMessage { get; set; }
    }
}
