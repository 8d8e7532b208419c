// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>The user's favourite page sets (paths), as set.</summary>
    public class FavoriteOptions
    {
        public string CommunicationBoard { get; set; }
        public string Keyboard { get; set; }
        public string Email { get; set; }
        public string TextMessaging { get; set; }
    }
}
