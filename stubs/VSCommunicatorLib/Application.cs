// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    public interface IApplication
    {
        Tools Tools { get; }
        User ActiveUser { get; }
        Language ProgramLanguage { get; set; }
        Dialogs Dialogs { get; }
    }

    /// <summary>
    /// The host program: its tools, its users (one of them active), its settings and folders. It
    /// answers with the values it was given.
    /// </summary>
    public class Application : IApplication
    {
        private readonly Tools _tools = new Tools();
        private readonly Dialogs _dialogs = new Dialogs();
        private readonly ApplicationOptions _applicationOptions = new ApplicationOptions();
        private readonly HostApplicationPaths _applicationPaths = new HostApplicationPaths();
        private readonly UserInformationCollection _userInformationCollection = new UserInformationCollection();
        private readonly Dictionary<string, User> _users = new Dictionary<string, User>();

        public Application()
        {
            ActiveUser = new User();
        }

        public Tools Tools { get { return _tools; } }
        public Dialogs Dialogs { get { return _dialogs; } }
        public User ActiveUser { get; set; }
        public Language ProgramLanguage { get; set; }
        public string CultureInfo { get; set; }
        public bool IsPremium { get; set; }
        public IApplicationOptions ApplicationOptions { get { return _applicationOptions; } }
        public HostApplicationPaths ApplicationPaths { get { return _applicationPaths; } }
        public UserInformationCollection UserInformationCollection { get { return _userInformationCollection; } }

        /// <summary>Adds a user of the program (the host's user list).</summary>
        public User AddUser(string name, string picture)
        {
            var user = new User();
            user.UserInformation.Name = name;
            user.UserInformation.Picture = picture;
            _users[name] = user;
            _userInformationCollection.Add(user.UserInformation);
            return user;
        }

        /// <summary>Makes the user of that name the active user; an unknown name changes nothing.</summary>
        public void SwitchUser(string name)
        {
            User user;
            if (name != null && _users.TryGetValue(name, out user))
            {
                ActiveUser = user;
            }
        }

        /// <summary>The host would save its state before the computer shuts down; nothing to save here.</summary>
        public void NotifyBeforComputerShutDown()
        {
        }
    }
}
