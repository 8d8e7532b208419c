// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>An inflection form (plural, past tense, ...) of a word class.</summary>
    public class InflectionForm
    {
        public string ID { get; set; }
        public string TranslatedName { get; set; }
        public WordClass WordClass { get; set; }
    }
}
