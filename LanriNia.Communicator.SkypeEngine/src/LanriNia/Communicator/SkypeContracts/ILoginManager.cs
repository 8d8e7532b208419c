using System;

namespace LanriNia.Communicator.SkypeContracts
{
    /// <summary>
    /// Starts and stops the engine's runtime and signs the user in and out.
    /// </summary>
    public interface ILoginManager
    {
        event EventHandler LogInStateChanged;

        LoginStateEnum LoginState { get; }

        void LogIn(string username, string password);
        void LogOut();
        void StartSkype(bool isOnCSeries);
        void StopSkype();
        void SetAudioOutput(string deviceId);
    }
}
