/*
 * Turns a pending accent mark (a dead key) plus the next typed text into one accented letter, or
 * falls back to writing the mark before the text. Combine picks a per-mark table by the DeadKey
 * value. Each table matches only an exact one-character string, case-sensitively, and otherwise
 * returns the mark followed by the unchanged text. DeadKeyToString, StringToDeadKey and IsDeadKey
 * convert between the six supported marks and their DeadKey values. A caller uses them to decide
 * when a typed string should be held back as a pending mark.
 */
namespace LanriNia.Communicator.PluginUtilities
{
    static class DeadKeyTranslater
    {
        /// <summary>
        /// Any value without its own case, DeadKey.None included, falls to the default branch. For
        /// None, DeadKeyToString yields an empty string, so the text comes back unchanged.
        /// </summary>
        public static string Combine(string text,DeadKey dead)
        {
            switch (dead)
            {
                case DeadKey.AcuteAccent:
                    return CombinedAcuteAccent(text);
                case DeadKey.GraveAccent:
                    return CombinedGraveAccent(text);
                case DeadKey.Cedila:
                    return CombinedCedilla(text);
                case DeadKey.Tilde:
                    return CombinedTilde(text);
                case DeadKey.Terma:
                    return CombinedTerma(text); 
                case DeadKey.CircumflexAccent:
                    return CombinedCircumflex(text);
                default:
                    return DeadKeyToString(dead)+text;
            }
        }

        /// <summary>
        /// Covers the five vowels in both cases; for example "e" gives "é". Input such as "y", "ab"
        /// or an empty string gives the acute mark followed by the text, such as "´y".
        /// </summary>
        private static string CombinedAcuteAccent(string text)
        {
            switch(text)
            {
                case "a":
                    return "á"; 
                case "A":
                    return "Á";
                case "e":
                    return "é";
                case "E":
                    return "É";
                case "i":
                    return "í";
                case "I":
                    return "Í";
                case "o":
                    return "ó"; 
                case "O":
                    return "Ó";
                case "u":
                    return "ú"; 
                case "U":
                     return "Ú"; 
                default:
                    return "´"+text;
            }
        }
        private static string CombinedGraveAccent(string text)
        {
            switch (text)
            {
                case "a":
                    return "à";
                case "A":
                    return "À";
                case "e":
                    return "è";
                case "E":
                    return "È";
                case "i":
                    return "ì";
                case "I":
                    return "Ì";
                case "o":
                    return "ò";
                case "O":
                    return "Ò";
                case "u":
                    return "ù";
                case "U":
                    return "Ù"; 
                default:
                    // Same fallback as the other tables: the grave mark stays in front of the
                    // text, so "x" becomes "`x".
                    return "`"+text;
            }
        }
        private static string CombinedCircumflex(string text)
        {
            switch (text)
            {
                case "a":
                    return "â";
                case "A":
                    return "Â";
                case "e":
                    return "ê";
                case "E":
                    return "Ê";
                case "i":
                    return "î";
                case "I":
                    return "Î";
                case "o":
                    return "ô";
                case "O":
                    return "Ô";
                case "u":
                    return "û";
                case "U":
                    return "Û";
                default:
                    return "^"+text; 
            }
        }
        /// <summary>
        /// The only table with a y entry, and it has no upper-case Y, so "Y" gives "¨Y".
        /// </summary>
        private static string CombinedTerma(string text)
        {
            switch (text)
            {
                case "a":
                    return "ä";
                case "A":
                    return "Ä";
                case "e":
                    return "ë";
                case "E":
                    return "Ë";
                case "i":
                    return "ï";
                case "I":
                    return "Ï";
                case "o":
                    return "ö";
                case "O":
                    return "Ö";
                case "u":
                    return "ü";
                case "U":
                    return "Ü";
                case "y":
                    return "ÿ";
                default:
                    return "¨"+text; 
            }
        }
        /// <summary>
        /// Covers c and s only; any other text, vowels included, keeps the cedilla in front of it.
        /// </summary>
        private static string CombinedCedilla(string text)
        {
            switch (text)
            {
                case "c":
                    return "ç";
                case "C":
                    return "Ç";
                case "s":
                    return "ş";
                case "S":
                    return "Ş";
                default:
                    return "¸"+text; 
            }
        }
        /// <summary>
        /// Covers a, n and o in both cases; other letters keep the tilde before them.
        /// </summary>
        private static string CombinedTilde(string text)
        {
            switch (text)
            {
                case "a":
                    return "ã";
                case "A":
                    return "Ã";
                case "n":
                    return "ñ";
                case "N":
                    return "Ñ";
                case "o":
                    return "õ";
                case "O":
                    return "Õ";
                default:
                    return "~"+text;
            }
        }
        /// <summary>
        /// Inverse of StringToDeadKey for the six marks. Any other value gives an empty string, so
        /// prefixing the result adds nothing.
        /// </summary>
        public static string DeadKeyToString(DeadKey dead)
        {
            switch (dead)
             {
                case DeadKey.Tilde:
                    return "~" ;
                case DeadKey.Terma:
                    return "¨" ;
                case DeadKey.AcuteAccent:
                    return "´";
                case DeadKey.GraveAccent:
                    return "`";
                case DeadKey.Cedila:
                    return "¸" ;
                case DeadKey.CircumflexAccent:
                    return "^" ;
                default:
                    return "" ;
            }
        }
        /// <summary>
        /// Any string other than exactly one of the six marks maps to DeadKey.None, including
        /// longer strings that start with a mark.
        /// </summary>
        public static DeadKey StringToDeadKey(string text)
        {
            switch (text)
            {
                case "~":
                    return DeadKey.Tilde;
                case "¨":
                    return DeadKey.Terma;
                case "´":
                    return DeadKey.AcuteAccent;
                case "`":
                    return DeadKey.GraveAccent;
                case "¸":
                    return DeadKey.Cedila;
                case "^":
                    return DeadKey.CircumflexAccent;
                default:
                    return  DeadKey.None; 
            }
        }
        /// <summary>
        /// Must list the same six marks that StringToDeadKey recognises. A mark listed here but
        /// unknown there would be held back as None and so swallowed. A mark known there but
        /// missing here would never be held back.
        /// </summary>
        private static readonly string[] DeadKeys = { "~","¨","´","`","¸","^" };

        /// <summary>
        /// Uses string equality, so a null or multi-character input returns false.
        /// </summary>
        public static bool IsDeadKey(string text)
        {
            foreach(string deadkey in DeadKeys  )
            {
                if(deadkey == text)
                    return true;
            }
            return false; 
        }
    }
}
