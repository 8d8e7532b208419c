// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>What the host knows of a page set file.</summary>
    public class PageSetInfo
    {
        public string Path { get; set; }
        public string Name { get; set; }
        public string IconPath { get; set; }
        public string ThumbnailPath { get; set; }
        public bool IsHidden { get; set; }
        public bool IsPaperBased { get; set; }
    }
}
