// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>A user's mouse options, as set.</summary>
    public class MouseOptions
    {
        public short DwellTime { get; set; }
    }
}
