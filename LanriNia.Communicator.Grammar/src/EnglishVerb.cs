/*
 * Maps a stored English conjugation code to the tense, person, number and language values used
 * elsewhere. ConjugateForm holds the code, and TranslateSimpleForm compares it with ConstantsList
 * entries, so the code must be set before translating.
 */
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar
{
    public class EnglishVerb : IVerb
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
            language = Language.English;
            person = VerbPerson.NotSet;
            number = VerbNumber.NotSet;
            // These defaults stand for any unrecognized code: infinitive tense, with person and
            // number NotSet. The language is English in every case.
            tense = VerbTense.Infinitive;
            // Only the third-person singular code fills in person and number; the other recognized
            // codes change the tense alone.
            if (_conjugateform == ConstantsList.ENGLISH_SIMPLE_PRESENT)
                tense = VerbTense.Present;
            else if (_conjugateform == ConstantsList.ENGLISH_PRESENT_PARTICIPLE)
                tense = VerbTense.PresentParticiple;
            else if (_conjugateform == ConstantsList.ENGLISH_SIMPLE_PAST)
                tense = VerbTense.Past;
            else if (_conjugateform == ConstantsList.ENGLISH_PAST_PARTICIPLE)
                tense = VerbTense.PastParticiple;
            else if (_conjugateform == ConstantsList.ENGLISH_THIRD_PERSON_SINGULAR)
            {
                // Third person singular is reported as present tense with person and number set,
                // unlike the plain present code, which leaves both NotSet.
                tense = VerbTense.Present;
                person = VerbPerson.Third;
                number = VerbNumber.Singular;
            }
        }
        #endregion
    }
}
