// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>The purpose texts of page sets, by path, as the host was given them.</summary>
    public class DisplayThumbnailCollection
    {
        private readonly Dictionary<string, string> _purposes = new Dictionary<string, string>();

        public void SetDisplayPurposeInformation(string path, string purpose)
        {
            _purposes[path] = purpose;
        }

        public string GetDisplayPurposeInformation(string path)
        {
            string purpose;
            return path != null && _purposes.TryGetValue(path, out purpose) ? purpose : string.Empty;
        }
    }
}
