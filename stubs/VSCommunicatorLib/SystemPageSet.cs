// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>A page set that a content bundle brings.</summary>
    public class SystemPageSet
    {
        public string Name { get; set; }
        public string Path { get; set; }
    }
}
