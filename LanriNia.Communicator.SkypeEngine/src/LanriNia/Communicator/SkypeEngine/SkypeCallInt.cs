/*
 * Holds the data for one call record: id, partner names, duration, picture, status, participant
 * list and timestamp. It is exposed through ISkypeCallInt and has no logic.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.SkypeContracts;

namespace LanriNia.Communicator.SkypeEngine {
    public class SkypeCallInt : ISkypeCallInt {
        public string Id { get; set; }
        public string PartnerSkypeName { get; set; }
        public string PartnerFullName { get; set; }
        public long Duration { get; set; }
        public string CallerPicture { get; set; }
        public CallStatus Status { get; set; }
        public List<string> Participants { get; set; }
        public DateTime Timestamp { get; set; }
    }
}
