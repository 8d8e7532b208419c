/*
 * Exposes a button type's grammar, word class and inflection form as typed values backed by one
 * property list, each read going to the list afresh. The word class is looked up in the current
 * grammar and the inflection form in the current word class, so a null grammar makes both of them
 * null.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.CustomProperties
{
    internal class InflectedWordButtonTypeProperties
    {
        private readonly LanguageGrammarProperty _languageGrammar;
        private readonly WordClassProperty _wordClass;
        private readonly InflectionFormProperty _inflectionForm;
        private readonly List<IProperty> _properties;

        internal InflectedWordButtonTypeProperties(GrammarHandler grammarHandler, List<IProperty> properties)
        {
            _properties = properties;
            _languageGrammar = new LanguageGrammarProperty(properties, grammarHandler);
            _wordClass = new WordClassProperty(properties, () => LanguageGrammar );
            _inflectionForm = new InflectionFormProperty(properties, () => WordClass);
        }

        /// <summary>
        /// Starts from an empty list, so every value comes from its default until set, though the
        /// LanguageGrammarProperty constructor still stores a trimmed id through it.
        /// </summary>
        internal InflectedWordButtonTypeProperties(GrammarHandler grammarHandler)
            : this(grammarHandler, new List<IProperty>())
        {
        }

        internal bool HasLanguageGrammarBeenSet()
        {
            return _languageGrammar.HasBeenSet;
        }

        internal LanguageGrammar LanguageGrammar {
            get { return _languageGrammar.Value; }
            set { _languageGrammar.Value = value; }
        }

        internal WordClass WordClass
        {
            get { return _wordClass.Value; }
            set { _wordClass.Value = value; }
        }

        internal InflectionForm InflectionForm
        {
            get { return _inflectionForm.Value; }
            set { _inflectionForm.Value = value; }
        }

        /// <summary>
        /// This is the same list the wrappers write to, not a copy.
        /// </summary>
        public List<IProperty> PropertyList
        {
            get { return _properties; }
        }
    }
}
