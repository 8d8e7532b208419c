/*
 * Holds one chat message, exported as ISkypeMessage: body, sender contact, receiver name,
 * timestamp and a flag marking call messages.
 */
using System;
using System.ComponentModel.Composition;
using LanriNia.Communicator.SkypeContracts;

namespace LanriNia.Communicator.SkypeEngine
{
    [Export(typeof(ISkypeMessage))]
    public class SkypeMessage : ISkypeMessage
    {
        public string Body { get; set; }
        public IContact Sender { get; set; }
        public DateTime Timestamp { get; set; }
        public string Receiver { get; set; }
        public bool IsCallMessage { get; set; }
    }
}
