// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System;
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>The host's verb conjugator: the verbs and forms it was given. A verb it does not have stays as it is.</summary>
    public class VerbConjugator
    {
        private readonly Dictionary<string, VerbForms> _verbs = new Dictionary<string, VerbForms>(StringComparer.CurrentCultureIgnoreCase);

        /// <summary>The forms of a verb (by its infinitive), added to as needed.</summary>
        public VerbForms AddVerb(string verb)
        {
            VerbForms forms;
            if (!_verbs.TryGetValue(verb, out forms))
            {
                _verbs[verb] = forms = new VerbForms();
            }
            return forms;
        }

        /// <summary>The forms of the verb, or null when the conjugator does not have it.</summary>
        public VerbForms GetVerbForms(string verb)
        {
            VerbForms forms;
            return verb != null && _verbs.TryGetValue(verb, out forms) ? forms : null;
        }

        public string ConjugateVerb(string verb, VerbTense tense, VerbPerson person, VerbNumber number)
        {
            var forms = GetVerbForms(verb);
            return forms == null ? verb : forms.GetForm(tense, person, number, verb);
        }
    }
}
