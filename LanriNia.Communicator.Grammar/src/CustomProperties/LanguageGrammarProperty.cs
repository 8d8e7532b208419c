/*
 * Maps the grammar id stored under "LanguageGrammarId" in a property list to a LanguageGrammar
 * through the GrammarHandler, using the handler's active grammar as the default when the list has
 * no id.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.CustomProperties
{
    internal class LanguageGrammarProperty
    {
        private const String LanguageGrammarIdProperty = "LanguageGrammarId";
        private readonly GrammarHandler _grammarHandler;
        private readonly List<IProperty> _properties;

        internal LanguageGrammarProperty(List<IProperty> properties, GrammarHandler grammarHandler)
        {
            _grammarHandler = grammarHandler;
            _properties = properties;
            // Reads the id, falling back to the active grammar's id or an empty string, trims it
            // and stores it back through SetStringValue.
            LanguageGrammarId = LanguageGrammarId.Trim(); 
        }

        private string LanguageGrammarId
        {
            get
            {
                var defaultValue = _grammarHandler.ActiveGrammar != null
                                       ? _grammarHandler.ActiveGrammar.ID
                                       : "";
                return _properties.GetStringValue(LanguageGrammarIdProperty, defaultValue);
            }
            set { _properties.SetStringValue(LanguageGrammarIdProperty, value); }
        }

        internal bool HasBeenSet
        {
            // Looks only at the stored value with an empty default, so the active-grammar fallback
            // does not count as set.
            get { return !string.IsNullOrEmpty(_properties.GetStringValue(LanguageGrammarIdProperty, "")); }
        }

        internal LanguageGrammar Value
        {
            get
            {
                String id = LanguageGrammarId;
                // An empty id gives null without asking the handler; otherwise the handler's
                // lookup result is returned as it is.
                return string.IsNullOrEmpty(id)
                           ? null
                           : _grammarHandler.GetLanguageGrammarById(id);
            }
            set { LanguageGrammarId = value.ID; }
        }
    }
}
