// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    public interface IUser
    {
        UserOptions UserOptions { get; }
        UserTools UserTools { get; }
        UserInformation UserInformation { get; }
        string GetFolder(UserFolder folder);
        string GetDefaultFolder(UserFolder folder);
    }

    /// <summary>A user of the program: options, tools (contacts, phrase lists) and folders.</summary>
    public class User : IUser
    {
        private readonly UserOptions _userOptions = new UserOptions();
        private readonly UserTools _userTools = new UserTools();
        private readonly UserInformation _userInformation = new UserInformation();
        private readonly Dictionary<UserFolder, string> _folders = new Dictionary<UserFolder, string>();

        public UserOptions UserOptions { get { return _userOptions; } }
        public UserTools UserTools { get { return _userTools; } }
        public UserInformation UserInformation { get { return _userInformation; } }

        /// <summary>Sets where one of the user's folders is.</summary>
        public void SetFolder(UserFolder folder, string path)
        {
            _folders[folder] = path;
        }

        /// <summary>The folder as set; null when it was not set.</summary>
        public string GetFolder(UserFolder folder)
        {
            string path;
            return _folders.TryGetValue(folder, out path) ? path : null;
        }

        public string GetDefaultFolder(UserFolder folder)
        {
            return GetFolder(folder);
        }
    }
}
