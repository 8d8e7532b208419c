/*
 * Maps a German ConjugateForm code from ConstantsList onto the VSCommunicatorLib tense, person and
 * number triple, with Deutsch as the language. Unlike the Dutch mapping, present and preterite
 * each have a separate code for every person in both singular and plural. As a result, all twelve
 * finite branches set person explicitly.
 */
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar
{
    class GermanVerb : IVerb
    {
        /// <summary>
        /// Backing store for ConjugateForm. It holds whatever code was last assigned, with no range
        /// check, so validity is decided only by the branch chain in TranslateSimpleForm.
        /// </summary>
        private int _conjugateform;

        /// <summary>
        /// This is the code that TranslateSimpleForm reads; GrammarDocument.GetVerbForm calls that
        /// method on any IVerb it is given.
        /// </summary>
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
        /// The outputs start at their enums' zero values, and an unknown code leaves them there.
        /// The infinitive and perfect participle branches set only the tense.
        /// </summary>
        public void TranslateSimpleForm(out VerbTense tense, out VerbPerson person, out VerbNumber number,
            out Language language)
        {
            language = Language.Deutsch;
            person = 0;
            number = 0;
            tense = 0;

            // Branches are tested in order and the first match wins, so if two constants shared a
            // value the earlier branch would decide.
            if (_conjugateform == ConstantsList.GERMAN_INFINITIVE)
            {
                tense = VerbTense.vtInfinitive;
            }
            else if (_conjugateform == ConstantsList.GERMAN_PERFECT_PARTICIPLE)
            {
                tense = VerbTense.vtPerfectParticiple;
            }
            else if (_conjugateform == ConstantsList.GERMAN_PRESENT1PS)
            {
                tense = VerbTense.vtPresent;
                person = VerbPerson.vp1st;
                number = VerbNumber.vnSing;
            }
            else if (_conjugateform == ConstantsList.GERMAN_PRESENT2PS)
            {
                tense = VerbTense.vtPresent;
                person = VerbPerson.vp2nd;
                number = VerbNumber.vnSing;
            }
            else if (_conjugateform == ConstantsList.GERMAN_PRESENT3PS)
            {
                tense = VerbTense.vtPresent;
                person = VerbPerson.vp3rd;
                number = VerbNumber.vnSing;
            }
            else if (_conjugateform == ConstantsList.GERMAN_PRESENT1PP)
            {
                tense = VerbTense.vtPresent;
                person = VerbPerson.vp1st;
                number = VerbNumber.vnPlural;
            }
            else if (_conjugateform == ConstantsList.GERMAN_PRESENT2PP)
            {
                tense = VerbTense.vtPresent;
                person = VerbPerson.vp2nd;
                number = VerbNumber.vnPlural;
            }
            else if (_conjugateform == ConstantsList.GERMAN_PRESENT3PP)
            {
                tense = VerbTense.vtPresent;
                person = VerbPerson.vp3rd;
                number = VerbNumber.vnPlural;
            }
            else if (_conjugateform == ConstantsList.GERMAN_PRETERITE1PS)
            {
                tense = VerbTense.vtPreterite;
                person = VerbPerson.vp1st;
                number = VerbNumber.vnSing;
            }
            else if (_conjugateform == ConstantsList.GERMAN_PRETERITE2PS)
            {
                tense = VerbTense.vtPreterite;
                person = VerbPerson.vp2nd;
                number = VerbNumber.vnSing;
            }
            else if (_conjugateform == ConstantsList.GERMAN_PRETERITE3PS)
            {
                tense = VerbTense.vtPreterite;
                person = VerbPerson.vp3rd;
                number = VerbNumber.vnSing;
            }
            else if (_conjugateform == ConstantsList.GERMAN_PRETERITE1PP)
            {
                tense = VerbTense.vtPreterite;
                person = VerbPerson.vp1st;
                number = VerbNumber.vnPlural;
            }
            else if (_conjugateform == ConstantsList.GERMAN_PRETERITE2PP)
            {
                tense = VerbTense.vtPreterite;
                person = VerbPerson.vp2nd;
                number = VerbNumber.vnPlural;
            }
            else if (_conjugateform == ConstantsList.GERMAN_PRETERITE3PP)
            {
                tense = VerbTense.vtPreterite;
                person = VerbPerson.vp3rd;
                number = VerbNumber.vnPlural;
            }
        }

    }
}
