// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>A user's scanning options, as set.</summary>
    public class ScanOptions
    {
        public int ScanSpeed { get; set; }
    }
}
