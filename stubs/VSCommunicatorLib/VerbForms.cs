// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>The forms of one verb, by tense, person and number.</summary>
    public class VerbForms
    {
        private readonly Dictionary<string, string> _forms = new Dictionary<string, string>();
        private readonly List<string> _distinctForms = new List<string>();

        public void SetForm(VerbTense tense, VerbPerson person, VerbNumber number, string form)
        {
            _forms[Key(tense, person, number)] = form;
            if (!_distinctForms.Contains(form)) _distinctForms.Add(form);
        }

        /// <summary>The different forms the verb has.</summary>
        public int Count { get { return _distinctForms.Count; } }

        public string GetAt(int index)
        {
            return _distinctForms[index];
        }

        /// <summary>The form; a form the verb does not have gives the verb as it was passed.</summary>
        public string GetForm(VerbTense tense, VerbPerson person, VerbNumber number, string originalVerb)
        {
            string form;
            return _forms.TryGetValue(Key(tense, person, number), out form) ? form : originalVerb;
        }

        private static string Key(VerbTense tense, VerbPerson person, VerbNumber number)
        {
            return (int)tense + "/" + (int)person + "/" + (int)number;
        }
    }
}
