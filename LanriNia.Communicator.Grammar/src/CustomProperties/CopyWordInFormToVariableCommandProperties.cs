/*
 * Adds a word class and an inflection form to the copy-to-variable settings, kept in the same
 * property list as the variable name and grammar, with "WordInForm" as the default variable name.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.CustomProperties
{
    internal class CopyWordInFormToVariableCommandProperties : CopyWordInfoToVariableCommandProperties
    {
        private readonly WordClassProperty _wordClass;
        private readonly InflectionFormProperty _inflectionForm;
        private readonly List<IProperty> _properties;

        internal CopyWordInFormToVariableCommandProperties( GrammarHandler grammarHandler, List<IProperty> properties)
            : base(properties, grammarHandler,"WordInForm")
        {
            _properties = properties;
            // Each value is resolved through the one before it on every read: the inflection form
            // through WordClass, and the word class through LanguageGrammar.
            _wordClass = new WordClassProperty(properties, () => LanguageGrammar);
            _inflectionForm = new InflectionFormProperty(properties, () => WordClass);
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
    }
}
