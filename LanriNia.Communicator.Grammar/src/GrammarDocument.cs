/*
 * Keeps the verb-cycling state for one display document and rewrites a word in the active message
 * window. A word is either conjugated to a form chosen through an IVerb or stepped to the next of
 * its forms. Both paths go through InflectWordAtPosition, which reads the word group, runs an
 * inflector function and writes back a non-empty result. Cycling caches the distinct forms of the
 * last verb in _notEqualVerbForms and its position in _conjugateIndex, so repeated calls on the
 * same word walk through the list. All conjugator access goes through DisplayDocument, which must
 * be set first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VSCommunicatorLib;
using System.Windows.Forms;

namespace LanriNia.Communicator.Grammar
{
	public class GrammarDocument
	{
        internal static bool IgnoreMessageWindowNotifies;

        private DisplayDocument _displayDocument;
        private GrammarHandler _grammarHandler;
        /// <summary>
        /// Distinct forms of the verb currently being cycled, in cycle order. The list is reused
        /// for as long as the word at hand is still one of them.
        /// </summary>
        private readonly List<string> _notEqualVerbForms = new List<string>();
        private VerbTense _tense;
        private VerbNumber _number;
        private VerbPerson _person;
        private int _conjugateIndex;
        /// <summary>
        /// Tense order used to build the cycle list for verbs with more than five forms.
        /// </summary>
        private readonly List<VerbTense> _tenseList = new List<VerbTense>();

        public GrammarDocument()
        {
            _tenseList.Add(VerbTense.vtInfinitive);
            _tenseList.Add(VerbTense.vtPresent);
            _tenseList.Add(VerbTense.vtImperative);
            _tenseList.Add(VerbTense.vtPreterite);
            _tenseList.Add(VerbTense.vtPast);
            _tenseList.Add(VerbTense.vtPluperfect);
            _tenseList.Add(VerbTense.vtPerfectParticiple);
        }

        public int ConjugateIndex
        {
            get { return _conjugateIndex; }
            set { _conjugateIndex = value; }
        }

        public VerbPerson Person
        {
            get { return _person; }
            set { _person = value; }
        }

        public VerbTense Tense
        {
            get { return _tense; }
            set { _tense = value; }
        }

        public VerbNumber Number
        {
            get { return _number; }
            set { _number = value; }
        }

        public DisplayDocument DisplayDocument
        {
            set
            {
                _displayDocument = value;
                // Caches the grammar handler of the document's application; assigning null clears
                // both.
                _grammarHandler = value != null ? value.Application.Tools.GrammarHandler : null;
            }
            get { return _displayDocument; }
        }

        internal GrammarHandler GrammarHandler
        {
            get { return _grammarHandler; }
        }

        private void InflectWordAtCaret(Func<string, string> inflector)
        {
            Tools tools = DisplayDocument.Application.Tools;

            MessageWindow activeWindow = tools.MessageWindowCollection.ActiveMessageWindow;

            InflectWordAtPosition(activeWindow.CaretPosition, inflector);
        }

        /// <summary>
        /// An empty input word or an empty inflector result leaves the word untouched. This is how
        /// CycleVerbForm and failed lookups signal that nothing should change.
        /// </summary>
        private void InflectWordAtPosition(int wordPosition, Func<string, string> inflector)
        {
            Tools tools = DisplayDocument.Application.Tools;
            MessageWindow activeWindow = tools.MessageWindowCollection.ActiveMessageWindow;

            MessageWindowWordGroup wordGroupAt = activeWindow.GetWordGroupAt(wordPosition);

            if (wordGroupAt != null)
            {
                string wordToChange = wordGroupAt.Text;

                if (string.IsNullOrEmpty(wordToChange))
                    return;

                string newVerb = inflector(wordToChange);

                if (string.IsNullOrEmpty(newVerb))
                    return;

                wordGroupAt.Text = newVerb;
            }
        }

        public void CycleVerbAtCaret()
        {
            InflectWordAtCaret(CycleVerbForm);
        }

        public void CycleVerbAtPosition(int position)
        {
            InflectWordAtPosition(position, CycleVerbForm);
        }

        public void ConjugateVerbAtCaret(IVerb verbForm)
        {
            InflectWordAtCaret(verb => GetVerbForm(verb, verbForm));
        }

        public void ConjugateVerbAtPosition(int position, IVerb verbForm)
        {
            InflectWordAtPosition(position, verb => GetVerbForm(verb, verbForm));
        }
        
        /// <summary>
        /// Asks the IVerb for its tense, person and number, then conjugates the verb with them.
        /// </summary>
        internal string GetVerbForm(string verb, IVerb verbForm)
        {
            VerbTense tense;
            VerbPerson person;
            VerbNumber number;
            Language language;

            verbForm.TranslateSimpleForm(out tense, out person, out number, out language);
            
            Tools tools = DisplayDocument.Application.Tools;
            return tools.VerbConjugator.ConjugateVerb(verb, tense, person, number);
        }

        /// <summary>
        /// Uses the Tense, Person and Number properties instead of an IVerb, so those properties
        /// must be set before this is called.
        /// </summary>
        internal string GetCurrentVerbForm(string verb)
        {
            VerbConjugator verbConjugator = DisplayDocument.Application.Tools.VerbConjugator;
            return verbConjugator.ConjugateVerb(verb, Tense, Person, Number);
        }

        internal bool IsFormOf(string word, string verb)
        {
            VerbForms verbForms = GetVerbForms(verb);

            if (verbForms == null)
                return false;
            
            return IsFormOf(word, verbForms);
        }

        /// <summary>
        /// Picks one form per tense in _tenseList for the current _person and _number, skipping
        /// exact duplicates, so the resulting list is ordered by tense.
        /// </summary>
        private void GetNotEqualVerbForms(VerbForms vf, string orginalVerb)
        {
            _notEqualVerbForms.Clear();
            string verb;
                foreach(VerbTense v in _tenseList)
                {
                    verb = vf.GetForm(v, _person, _number, orginalVerb);
                    
                        if(!AllReadyInList(verb))
                        {
                            _notEqualVerbForms.Add(verb);
                        }
                }
        }

        private bool AllReadyInList(string verb)
        {
            return _notEqualVerbForms.Any(v => v.Equals(verb));
        }

        /// <summary>
        /// Any exception from the conjugator, for example for an unknown word, becomes null, which
        /// callers treat as not a verb.
        /// </summary>
        private VerbForms GetVerbForms(string verb)
        {
            try
            {
                return DisplayDocument.Application.Tools.VerbConjugator.GetVerbForms(verb);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Looks the verb up in the cached list without regard to case. When it is absent, the
        /// index is left at 0.
        /// </summary>
        private bool CalculateCycleIndex(string verb)
        {
            _conjugateIndex = 0;

            for (int i = 0; i < _notEqualVerbForms.Count; i++)
                if (string.Compare(verb, _notEqualVerbForms[i], true) == 0)
                {
                    _conjugateIndex = i;
                    return true;
                }
            return false;
        }

        public bool IsFormOf(string oldVerb, VerbForms vf)
        {
            for (int i = 0; i < vf.Count; i++)
                if (string.Compare(oldVerb, vf.GetAt(i), true) == 0)
                   return true;
            return false;
        }

        private bool ContainsVerb(string verb, List<string> verbForms)
        {
            for (int i = 0; i < verbForms.Count; i++)
                if (verb.ToLower().Equals(verbForms[i].ToLower()))
                    return true;
            return false;
        }

        private string CycleVerbForm(string oldVerb)
        {
            string verb = "";

            // The list is rebuilt only when the word is not already in the cached one, compared
            // without regard to case; otherwise the cached order keeps cycling.
            if (!ContainsVerb(oldVerb, _notEqualVerbForms))
            {
                VerbForms vf = GetVerbForms(oldVerb);

                if (vf != null)
                {
                    if (!IsFormOf(oldVerb, vf))
                        return "";

                    _notEqualVerbForms.Clear();
                    // Up to five forms are all used, in conjugator order. Larger sets are reduced
                    // to one form per tense for the current person and number.
                    if (vf.Count <= 5)
                    {
                        for (int i = 0; i < vf.Count; i++)
                        {
                            // This duplicate check is case-sensitive, unlike ContainsVerb and
                            // CalculateCycleIndex.
                            if (!AllReadyInList(vf.GetAt(i)))
                            {
                                _notEqualVerbForms.Add(vf.GetAt(i));
                            }
                        }
                    }
                    else
                        GetNotEqualVerbForms(vf, oldVerb);
                }
                else
                    return "";
            }

            // Advances one step and wraps around. With forms [vara, är, var, varit], "är" is at
            // index 1 and yields "var"; "varit" at index 3 becomes 4, which equals Count, so it
            // wraps to "vara". If the word is not found, the index starts at 0, so the second
            // entry is returned.
            CalculateCycleIndex(oldVerb);
            _conjugateIndex++;
            if (_conjugateIndex == _notEqualVerbForms.Count)
                _conjugateIndex = 0;
            verb = _notEqualVerbForms[_conjugateIndex];
            return verb;
        }
	}
}
