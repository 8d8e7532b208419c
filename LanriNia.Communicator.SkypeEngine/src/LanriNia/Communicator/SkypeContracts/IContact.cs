using System;

namespace LanriNia.Communicator.SkypeContracts
{
    /// <summary>
    /// A contact (or a recent conversation) as the engine hands it to the plug-in.
    /// </summary>
    public interface IContact
    {
        string FullName { get; set; }
        string SkypeName { get; set; }
        string Picture { get; set; }
        EngineOnlineStatus OnlineStatus { get; set; }
        string StatusMessage { get; set; }
        string Location { get; set; }
        DateTime LastUpdated { get; set; }
    }
}
