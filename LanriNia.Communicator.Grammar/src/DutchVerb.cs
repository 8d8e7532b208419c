/*
 * Maps a Dutch ConjugateForm code from ConstantsList onto the tense, person and number triple used
 * by VSCommunicatorLib, and always reports the language as Nederlands.
 */
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar
{
    class DutchVerb : IVerb
    {
        private int _conjugateform;

        public int ConjugateForm
        {
            get
            {
                return _conjugateform;
            }
            set
            {
                _conjugateform = value;
            }
        }

        /// <summary>
        /// Every output starts at the zero value of its enum, so a code that matches no branch
        /// returns those zeros with only the language set.
        /// </summary>
        public void TranslateSimpleForm(out VerbTense tense, out VerbPerson person, out VerbNumber number,
            out Language language)
        {
            language = Language.Nederlands;
            person = 0;
            number = 0;
            tense = 0;

            // Infinitive and perfect participle set only the tense; person and number keep their
            // zero defaults.
            if (_conjugateform == ConstantsList.DUTCH_INFINITIVE)
            {
                tense = VerbTense.vtInfinitive;
            }
            else if (_conjugateform == ConstantsList.DUTCH_PERFECT_PARTICIPLE)
            {
                tense = VerbTense.vtPerfectParticiple;
            }
            else if (_conjugateform == ConstantsList.DUTCH_PRESENT1PS)
            {
                tense = VerbTense.vtPresent;
                person = VerbPerson.vp1st;
                number = VerbNumber.vnSing;
            }
            else if (_conjugateform == ConstantsList.DUTCH_PRESENT2PS)
            {
                tense = VerbTense.vtPresent;
                person = VerbPerson.vp2nd;
                number = VerbNumber.vnSing;
            }
            else if (_conjugateform == ConstantsList.DUTCH_PRESENT3PS)
            {
                tense = VerbTense.vtPresent;
                person = VerbPerson.vp3rd;
                number = VerbNumber.vnSing;
            }
            else if (_conjugateform == ConstantsList.DUTCH_PRESENT123PP)
            {
                tense = VerbTense.vtPresent;
                number = VerbNumber.vnPlural;
            }
            else if (_conjugateform == ConstantsList.DUTCH_PRETERITE123PS)
            {
                tense = VerbTense.vtPreterite;
                number = VerbNumber.vnSing;
            }
            else if (_conjugateform == ConstantsList.DUTCH_PRETERITE123PP)
            {
                tense = VerbTense.vtPreterite;
                number = VerbNumber.vnPlural;
            }
        }

    }
}
