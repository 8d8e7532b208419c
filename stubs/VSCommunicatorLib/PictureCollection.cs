// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>The host's cache of drawn pictures; nothing is cached here, so there is nothing to remove.</summary>
    public class PictureCollection
    {
        public void RemovePictureCache(string path)
        {
        }
    }
}
