/*
 * One SMS: text, phone number, read flag, timestamp and string ID, all settable.
 */
using System;

namespace LanriNia.Communicator.GSMContracts
{
    public interface ISMSMessage
    {
        string Text { get; set; }
        string PhoneNumber { get; set; }
        bool IsRead { get; set; }
        DateTime TimeStamp { get; set; }
        string ID { get; set; }
    }
}
