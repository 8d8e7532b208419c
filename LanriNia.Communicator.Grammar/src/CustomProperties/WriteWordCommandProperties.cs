/*
 * Gives typed access to the write-word command's property list as a language grammar, resolved
 * through GrammarHandler, and a word class. The word class property gets a delegate that reads
 * LanguageGrammar on demand, so it sees the grammar's current value, including after the setter
 * changes it.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.CustomProperties
{
    internal class WriteWordCommandProperties
    {
        private readonly LanguageGrammarProperty _languageGrammar;
        private readonly WordClassProperty _wordClass;

        internal WriteWordCommandProperties(GrammarHandler grammarHandler, List<IProperty> properties)
        {
            _languageGrammar = new LanguageGrammarProperty(properties, grammarHandler);            
            _wordClass = new WordClassProperty(properties, () => LanguageGrammar); // Note! Must be after _languageGrammar.
        }

        internal LanguageGrammar LanguageGrammar
        {
            get { return _languageGrammar.Value; }
            set { _languageGrammar.Value = value; }
        }

        internal WordClass WordClass
        {
            get { return _wordClass.Value; }
            set { _wordClass.Value = value; }
        }

        /// <summary>
        /// With a null LanguageGrammar, commands use this to tell a missing grammar apart from none
        /// at all.
        /// </summary>
        internal bool HasLanguageGrammarBeenSet()
        {
            return _languageGrammar.HasBeenSet;
        }
    }
}
