// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>The host's grammar databases (one per language), as it was given them; one of them is active.</summary>
    public class GrammarHandler
    {
        private readonly List<LanguageGrammar> _grammars = new List<LanguageGrammar>();

        public LanguageGrammar ActiveGrammar { get; set; }
        public int LanguageGrammarCount { get { return _grammars.Count; } }

        public void Add(LanguageGrammar grammar)
        {
            _grammars.Add(grammar);
        }

        public LanguageGrammar GetLanguageGrammarAt(int index)
        {
            return _grammars[index];
        }

        public LanguageGrammar GetLanguageGrammarById(string id)
        {
            return _grammars.Find(g => g.ID == id);
        }
    }
}
