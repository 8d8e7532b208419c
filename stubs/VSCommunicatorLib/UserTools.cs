// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>The user's contacts and phrase lists.</summary>
    public class UserTools
    {
        private readonly ContactCollection _contactCollection = new ContactCollection();
        private readonly PhraseListCollection _phraseListCollection = new PhraseListCollection();

        public ContactCollection ContactCollection { get { return _contactCollection; } }
        public PhraseListCollection PhraseListCollection { get { return _phraseListCollection; } }
    }
}
