// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>A word of a grammar database and the form it stands in.</summary>
    public class WordInfo
    {
        public string WordId { get; set; }
        public InflectionForm InflectionForm { get; set; }
    }
}
