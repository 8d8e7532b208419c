/*
 * Turns a stored conjugation number into Danish verb tense information for IVerb, comparing the
 * number against the SCANDINAVIA codes in ConstantsList.
 */
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar
{
	internal class DanishVerb : IVerb
	{
		private int _conjugateform;

		public int ConjugateForm {
			get { return _conjugateform;}
			set { _conjugateform = value;}
		}

        public void TranslateSimpleForm( out VerbTense tense,
                                         out VerbPerson person,
                                         out VerbNumber number,
                                         out Language language )
		{
			// Language, person and number are set here and never changed below; only the tense
			// depends on the form.
			language = Language.LANGUAGE_DANISH;
			person = VerbPerson.PERSON_NONE;
			number = VerbNumber.NUMBER_SINGULAR;
			tense = VerbTense.TENSE_INFINITIVE;

            // For example, ConjugateForm 2 gives TENSE_PAST_SIMPLE, while a number outside 0 to 3
            // matches no branch and keeps TENSE_INFINITIVE.
            if ( _conjugateform == ConstantsList.SCANDINAVIA_INFINITE )
            {
                tense = VerbTense.TENSE_INFINITIVE;
            }
            else if ( _conjugateform == ConstantsList.SCANDINAVIA_PRESENT )
            {
                tense = VerbTense.TENSE_PRESENT_SIMPLE;
            }
            else if ( _conjugateform == ConstantsList.SCANDINAVIA_PRETERITE )
            {
                tense = VerbTense.TENSE_PAST_SIMPLE;
            }
            else if ( _conjugateform == ConstantsList.SCANDINAVIA_PERFECT_PARTICIPLE )
            {
                tense = VerbTense.TENSE_PERFECT_PARTICIPLE;
            }
		}
	}
}
