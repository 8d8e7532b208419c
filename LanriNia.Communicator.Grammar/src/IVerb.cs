/*
 * Verb with a settable conjugate form that yields tense, person, number and language through out
 * parameters.
 */
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar
{
    public interface IVerb
    {
        int ConjugateForm { get; set; }

        void TranslateSimpleForm(out VerbTense tense, out VerbPerson person, out VerbNumber number, out Language language);
    }
}
