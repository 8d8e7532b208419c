using System;

namespace LanriNia.Communicator.SkypeContracts
{
    /// <summary>
    /// The signed-in user.
    /// </summary>
    public interface ISkypeUser
    {
        event EventHandler StatusChanged;
        event EventHandler StatusMessageChanged;

        EngineOnlineStatus GetOnlineStatus();
        void SetOnlineStatus(int status);
        string GetCurrentUserName();
        string GetCurrentUserFullName();
        string GetPicture();
        string GetStatusMessage();
        void SetStatusMessage(string statusMessage);
        void ClearTempFolders();
    }
}
