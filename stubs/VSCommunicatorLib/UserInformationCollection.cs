// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    public interface IUserInformationCollection
    {
        int Count { get; }
        UserInformation GetAt(int index);
    }

    /// <summary>The users of the program, in order.</summary>
    public class UserInformationCollection : IUserInformationCollection
    {
        private readonly List<UserInformation> _items = new List<UserInformation>();

        public int Count { get { return _items.Count; } }

        public UserInformation GetAt(int index)
        {
            return _items[index];
        }

        public void Add(UserInformation information)
        {
            _items.Add(information);
        }
    }
}
