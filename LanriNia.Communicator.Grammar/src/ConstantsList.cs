/*
 * Holds integer codes for verb forms in English, Scandinavian, Dutch and German, each paired with
 * a display name read from GrammarRes. Each language numbers its forms from 0 upward, so the same
 * number means different forms in different languages and a code can only be read once its
 * language is known. DanishVerb, for instance, compares a stored form number against the
 * SCANDINAVIA codes. All members are static and none is readonly.
 */
using LanriNia.Communicator.Grammar.Properties;

namespace LanriNia.Communicator.Grammar
{
	internal class ConstantsList
	{
		/// <summary>
		/// The instance constructor does nothing; every code and name is a static field.
		/// </summary>
		public ConstantsList() {}

		// English
		public static int           ENGLISH_SIMPLE_PRESENT              = 0;
		/// <summary>
		/// English codes run 0 to 4; for example, 2 is SIMPLE_PAST here but PRETERITE in the
		/// Scandinavian set and PRESENT1PS in the Dutch and German sets.
		/// </summary>
		public static int           ENGLISH_PRESENT_PARTICIPLE          = 1;
		public static int           ENGLISH_SIMPLE_PAST                 = 2;
		public static int           ENGLISH_PAST_PARTICIPLE             = 3;
		public static int           ENGLISH_THIRD_PERSON_SINGULAR       = 4;
		/// <summary>
		/// The names are read from GrammarRes once, when the static fields are initialized, so they
		/// keep the text GrammarRes returned at that moment.
		/// </summary>
		public static string		ENGLISH_SIMPLE_PRESENT_NAME			= GrammarRes.SimplePresent;
		public static string		ENGLISH_PRESENT_PARTICIPLE_NAME		= GrammarRes.PresentParticiple;
		public static string		ENGLISH_SIMPLE_PAST_NAME			= GrammarRes.SimplePast;
		public static string		ENGLISH_PAST_PARTICIPLE_NAME		= GrammarRes.PastParticiple;
		public static string		ENGLISH_THIRD_PERSON_SINGULAR_NAME	= GrammarRes.ThirdPersonSingular;

		// Scandinavian
		public static int           SCANDINAVIA_INFINITE                = 0;
		/// <summary>
		/// Scandinavian codes run 0 to 3 and are the values DanishVerb maps to tenses.
		/// </summary>
		public static int           SCANDINAVIA_PRESENT                 = 1;
		public static int           SCANDINAVIA_PRETERITE               = 2;
		public static int           SCANDINAVIA_PERFECT_PARTICIPLE      = 3;
		public static string		SCANDINAVIA_INFINITE_NAME			= GrammarRes.Infinitive;
		public static string		SCANDINAVIA_PRESENT_NAME			= GrammarRes.Present;
		public static string		SCANDINAVIA_PRETERITE_NAME			= GrammarRes.Preterite;
		public static string		SCANDINAVIA_PERFECT_PARTICIPLE_NAME = GrammarRes.PerfectParticiple;

		// Dutch
		public static int           DUTCH_INFINITIVE             = 0;
		public static int           DUTCH_PERFECT_PARTICIPLE     = 1;
		public static int           DUTCH_PRESENT1PS             = 2;
		public static int           DUTCH_PRESENT2PS             = 3;
		public static int           DUTCH_PRESENT3PS             = 4;
		public static int           DUTCH_PRESENT123PP           = 5;
		public static int           DUTCH_PRETERITE123PS         = 6;
		public static int           DUTCH_PRETERITE123PP         = 7;
		/// <summary>
		/// Some resource entries are shared across languages: the Scandinavian, Dutch and German
		/// infinitive names all read GrammarRes.Infinitive, and their perfect participle names all
		/// read GrammarRes.PerfectParticiple.
		/// </summary>
		public static string		DUTCH_INFINITIVE_NAME			= GrammarRes.Infinitive;
		public static string		DUTCH_PERFECT_PARTICIPLE_NAME	= GrammarRes.PerfectParticiple;
		public static string		DUTCH_PRESENT1PS_NAME			= GrammarRes.Presens1PersonSingular;
		public static string		DUTCH_PRESENT2PS_NAME			= GrammarRes.Presens2PersonSingular;
		public static string		DUTCH_PRESENT3PS_NAME			= GrammarRes.Presens3PersonSingular;
		public static string		DUTCH_PRESENT123PP_NAME			= GrammarRes.Present13PersonPlural;
		public static string		DUTCH_PRETERITE123PS_NAME		= GrammarRes.Preterite13PersonSingular;
		public static string		DUTCH_PRETERITE123PP_NAME		= GrammarRes.Preterite13PersonPlural;

        // German
        public static int GERMAN_INFINITIVE = 0;
        /// <summary>
        /// German codes run 0 to 13, the largest set here.
        /// </summary>
        public static int GERMAN_PERFECT_PARTICIPLE = 1;
        public static int GERMAN_PRESENT1PS = 2;
        public static int GERMAN_PRESENT2PS = 3;
        public static int GERMAN_PRESENT3PS = 4;
        public static int GERMAN_PRESENT1PP = 5;
        public static int GERMAN_PRESENT2PP = 6;
        public static int GERMAN_PRESENT3PP = 7;
        public static int GERMAN_PRETERITE1PS = 8;
        public static int GERMAN_PRETERITE2PS = 9;
        public static int GERMAN_PRETERITE3PS = 10;
        public static int GERMAN_PRETERITE1PP = 11;
        public static int GERMAN_PRETERITE2PP = 12;
        public static int GERMAN_PRETERITE3PP = 13;
        /// <summary>
        /// The German names reuse the Dutch resource entries for the singular present forms but use
        /// their own entries for the plural and preterite forms.
        /// </summary>
        public static string GERMAN_INFINITIVE_NAME = GrammarRes.Infinitive;
        public static string GERMAN_PERFECT_PARTICIPLE_NAME = GrammarRes.PerfectParticiple;
        public static string GERMAN_PRESENT1PS_NAME = GrammarRes.Presens1PersonSingular;
        public static string GERMAN_PRESENT2PS_NAME = GrammarRes.Presens2PersonSingular;
        public static string GERMAN_PRESENT3PS_NAME = GrammarRes.Presens3PersonSingular;
        public static string GERMAN_PRESENT1PP_NAME = GrammarRes.Present1PersonPlural;
        public static string GERMAN_PRESENT2PP_NAME = GrammarRes.Present2PersonPlural;
        public static string GERMAN_PRESENT3PP_NAME = GrammarRes.Present3PersonPlural;
        public static string GERMAN_PRETERITE1PS_NAME = GrammarRes.Preterite1PersonSingular;
        public static string GERMAN_PRETERITE2PS_NAME = GrammarRes.Preterite2PersonSingular;
        public static string GERMAN_PRETERITE3PS_NAME = GrammarRes.Preterite3PersonSingular;
        public static string GERMAN_PRETERITE1PP_NAME = GrammarRes.Preterite1PersonPlural;
        public static string GERMAN_PRETERITE2PP_NAME = GrammarRes.Preterite2PersonPlural;
        public static string GERMAN_PRETERITE3PP_NAME = GrammarRes.Preterite3PersonPlural;
	}
}
