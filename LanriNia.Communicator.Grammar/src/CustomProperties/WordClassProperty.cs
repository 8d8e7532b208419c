/*
 * Maps the entry stored under "WordClass" in a property list to a WordClass of the grammar
 * returned by the supplied function, which is called again on each read.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.CustomProperties
{
    internal class WordClassProperty
    {
        private const String WordClassIdProperty = "WordClass";
        private readonly List<IProperty> _properties;
        private readonly Func<LanguageGrammar> _getLanguageGrammar;

        public WordClassProperty(List<IProperty> properties, Func<LanguageGrammar> getLanguageGrammar)
        {
            _properties = properties;
            _getLanguageGrammar = getLanguageGrammar;
        }

        private string WordClassId
        {
            // The default is the first word class's Name and needs a non-null grammar, so Value
            // reads this only after its null check.
            get { return _properties.GetStringValue(WordClassIdProperty, _getLanguageGrammar().GetWordClassAt(0).Name); }
            set { _properties.SetStringValue(WordClassIdProperty, value); }
        }

        internal WordClass Value
        {
            get
            {
                LanguageGrammar languageGrammar = _getLanguageGrammar();
                if (languageGrammar == null )
                {
                    return null;
                }

                // An entry that the grammar does not match falls back to its first word class.
                return languageGrammar.GetWordClassById(WordClassId) ??
                       languageGrammar.GetWordClassAt(0);
            }
            set { WordClassId = value.ID; }
        }
    }
}
