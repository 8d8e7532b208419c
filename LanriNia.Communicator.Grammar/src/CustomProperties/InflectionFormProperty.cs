/*
 * Maps an inflection form, stored by id under "InflectionForm" in a property list, to a form of
 * the word class returned by the supplied function, which is called again on each read.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.CustomProperties
{
    internal class InflectionFormProperty
    {
        private const String InflectionFormPropertyName = "InflectionForm";
        private readonly List<IProperty> _properties;
        private readonly Func<WordClass> _getWordClass;

        public InflectionFormProperty(List<IProperty> properties, Func<WordClass> getWordClass)
        {
            _properties = properties;
            _getWordClass = getWordClass;
        }

        internal InflectionForm Value
        {
            get 
            {
                WordClass wordClass = _getWordClass();
                if (wordClass == null)
                {
                    return null;
                }

                // An id that the current word class does not know falls back to that class's first
                // form.
                return wordClass.GetInflectionFormById(InflectionFormId) ??
                       wordClass.GetInflectionFormAt(0);
            }
            set
            {
                InflectionFormId = value.ID;
            }
        }

        internal string InflectionFormId
        {
            // With no stored id, the default is the first form's id, which needs a non-null word
            // class.
            get { return _properties.GetStringValue(InflectionFormPropertyName, _getWordClass().GetInflectionFormAt(0).ID); }
            set { _properties.SetStringValue(InflectionFormPropertyName, value); }
        }
    }
}
