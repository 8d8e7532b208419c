/*
 * Base for the copy-to-variable settings. It keeps the caller's property list and exposes the
 * variable name and language grammar as typed properties that read and write that list on each
 * access, so setting a value here changes the list the command was given.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.CustomProperties
{
    internal abstract class CopyWordInfoToVariableCommandProperties
    {
        private readonly StringProperty _variableName;
        private readonly LanguageGrammarProperty _languageGrammar;
        internal List<IProperty> PropertiesList { get; private set; }

        internal CopyWordInfoToVariableCommandProperties(List<IProperty> properties, GrammarHandler grammarHandler, String defaultValue)
        {
            PropertiesList = properties;
            // The default name comes from the subclass, for example "WordClass" or "WordInForm".
            _variableName = new StringProperty(PropertiesList, "VariableName", defaultValue);
            _languageGrammar = new LanguageGrammarProperty(properties, grammarHandler);
        }

        public String VariableName
        {
            get { return _variableName.Value; }
            set { _variableName.Value = value; }
        }

        public LanguageGrammar LanguageGrammar
        {
            get { return _languageGrammar.Value; }
            set { _languageGrammar.Value = value; }
        }

        internal bool HasLanguageGrammarBeenSet()
        {
            return _languageGrammar.HasBeenSet;
        }
    }
}
