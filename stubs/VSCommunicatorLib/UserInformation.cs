// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>A user's name and picture.</summary>
    public class UserInformation
    {
        public string Name { get; set; }
        public string Picture { get; set; }
    }
}
