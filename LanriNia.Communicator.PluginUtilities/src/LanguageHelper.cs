/*
 * Answers per-language feature questions from the host's Language values: whether GSM and Facebook
 * features are available and which languages count as East Asian.
 */
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities
{
    public class LanguageHelper
    {
        public enum ImeLanguages
        {
            Japanese,
            Chinese,
            Korean,
            NonImeLanguage
        }

        /// <summary>
        /// False only for Chinese and Japanese; every other value returns true.
        /// </summary>
        public static bool LanguageSupportsGSM(Language language)
        {
            if (language == Language.Chinese || language == Language.Japanese)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// False only for Japanese; Chinese and all other values return true.
        /// </summary>
        public static bool LanguageSupportsFacebook(Language language)
        {
            if (language == Language.Japanese)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only Chinese and Japanese count here; every other value returns false.
        /// </summary>
        public static bool IsEastAsianLanguage(Language language)
        {
            if (language == Language.Chinese || language == Language.Japanese)
            {
                return true;
            }

            return false;
        }
    }
}
