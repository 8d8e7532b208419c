using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.SkypeContracts
{
    /// <summary>
    /// One call and its partner.
    /// </summary>
    public interface ISkypeCallInt
    {
        string Id { get; set; }
        string PartnerSkypeName { get; set; }
        string PartnerFullName { get; set; }
        long Duration { get; set; }
        string CallerPicture { get; set; }
        CallStatus Status { get; set; }
        List<string> Participants { get; set; }
        DateTime Timestamp { get; set; }
    }
}
