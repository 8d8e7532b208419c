/*
 * Maps a stored Scandinavian conjugation code to tense, person, number and language for Norwegian
 * verbs. The code is set through ConjugateForm before TranslateSimpleForm compares it with the
 * shared SCANDINAVIA constants. Person and number are left NotSet for every code.
 */
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar
{
    internal class NorwegianVerb : IVerb
    {
        #region IVerb Members
        //Retrieve and set conjugate form member
        private int _conjugateform;
        public int ConjugateForm
        {
            set => _conjugateform = value;
            get => _conjugateform;
        }
        #endregion

        #region Instance Methods
        //Translate conjugate form data to tense, person, number
        //and language values for communication handler
        public void TranslateSimpleForm(out VerbTense tense,
                                            out VerbPerson person,
                                            out VerbNumber number,
                                            out Language language)
        {
            language = Language.Norwegian;
            person = VerbPerson.NotSet;
            number = VerbNumber.NotSet;
            // Infinitive is the result both for the infinite code and for any code that matches
            // none of the branches below.
            tense = VerbTense.Infinitive;
            if (_conjugateform == ConstantsList.SCANDINAVIA_INFINITE)
            {
                tense = VerbTense.Infinitive;
            }
            else if (_conjugateform == ConstantsList.SCANDINAVIA_PRESENT)
            {
                tense = VerbTense.Present;
            }
            else if (_conjugateform == ConstantsList.SCANDINAVIA_PRETERITE)
            {
                tense = VerbTense.Past;
            }
            else if (_conjugateform == ConstantsList.SCANDINAVIA_PERFECT_PARTICIPLE)
            {
                // The perfect participle code maps to the Perfect tense, whereas the English
                // mapping turns its past participle into PastParticiple.
                tense = VerbTense.Perfect;
            }
        }
        #endregion
    }
}
