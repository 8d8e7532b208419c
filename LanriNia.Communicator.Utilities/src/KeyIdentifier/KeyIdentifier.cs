namespace LanriNia.Communicator.Utilities.KeyIdentifier
{
    public static class KeyIdentifier
    {
        /// <summary>
        /// True if the character ends a word, starts the next word, or ends a sentence.
        /// </summary>
        public static bool IsSeparator(char strChar)
        {
            if (IsWordSeparator(strChar) || IsNextWordSeparator(strChar) || IsSentenceSeparator(strChar))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Includes full-width CJK punctuation and the ideographic space in addition to ASCII and
        /// Latin-1 symbols.
        /// </summary>
        public static bool IsWordSeparator(char strChar)
        {
            if (strChar == ' ')
            {
                return true;
            }
            if (strChar == '\n' || strChar == '\t' || strChar == '\r')
            {
                return true;
            }
            if (strChar == '|' || strChar == '+' || strChar == '\\')
            {
                return true;
            }
            if (strChar == '§' || strChar == '!' || strChar == '"' || strChar == '#')
            {
                return true;
            }
            if (strChar == '¤' || strChar == '%' || strChar == '&' || strChar == '/')
            {
                return true;
            }
            if (strChar == '(' || strChar == ')' || strChar == '=' || strChar == '?')
            {
                return true;
            }
            if (strChar == '`')
            {
                return true;
            }
            if (strChar == '@' || strChar == '£' || strChar == '$' || strChar == '{')
            {
                return true;
            }
            if (strChar == '[' || strChar == ']' || strChar == '}' || strChar == '´')
            {
                return true;
            }
            if (strChar == '¨' || strChar == '^' || strChar == '~')
            {
                return true;
            }
            if (strChar == '*' || strChar == '<' || strChar == '>')
            {
                return true;
            }
            if (strChar == ',' || strChar == ';' || strChar == '.' || strChar == ':')
            {
                return true;
            }
            if (strChar == '¿' || strChar == '¡')
            {
                return true;
            }
            if (strChar == '。' || strChar == '、' || strChar == '　' || strChar == '！')
            {
                return true;
            }
            if (strChar == '？' || strChar == '「' || strChar == '」')
            {
                return true;
            }
            if (strChar == '；' || strChar == '：' || strChar == '／')
            {
                return true;
            }
            if (strChar == '＋' || strChar == '＠' || strChar == '｜')
            {
                return true;
            }
            if (strChar == '（' || strChar == '）' || strChar == '｛' || strChar == '｝')
            {
                return true;
            }
            if (strChar == '＜' || strChar == '＞')
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same set as IsWordSeparator except for the ASCII space and most full-width characters;
        /// only '。' and '、' are included here.
        /// </summary>
        public static bool IsNextWordSeparator(char strChar)
        {
            if (strChar == '\n' || strChar == '\t' || strChar == '\r')
            {
                return true;
            }
            if (strChar == '|' || strChar == '+' || strChar == '\\')
            {
                return true;
            }
            if (strChar == '§' || strChar == '!' || strChar == '"' || strChar == '#')
            {
                return true;
            }
            if (strChar == '¤' || strChar == '%' || strChar == '&' || strChar == '/')
            {
                return true;
            }
            if (strChar == '(' || strChar == ')' || strChar == '=' || strChar == '?')
            {
                return true;
            }
            if (strChar == '`')
            {
                return true;
            }
            if (strChar == '@' || strChar == '£' || strChar == '$' || strChar == '{')
            {
                return true;
            }
            if (strChar == '[' || strChar == ']' || strChar == '}' || strChar == '´')
            {
                return true;
            }
            if (strChar == '¨' || strChar == '^' || strChar == '~')
            {
                return true;
            }
            if (strChar == '*' || strChar == '<' || strChar == '>')
            {
                return true;
            }
            if (strChar == ',' || strChar == ';' || strChar == '.' || strChar == ':')
            {
                return true;
            }
            if (strChar == '¿' || strChar == '¡')
            {
                return true;
            }
            if (strChar == '。' || strChar == '、')
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only '.', '!', '?' and '。' end a sentence; full-width '！' and '？' do not.
        /// </summary>
        public static bool IsSentenceSeparator(char strChar)
        {
            if (strChar == '.' || strChar == '!' || strChar == '?')
            {
                return true;
            }
            if (strChar == '。')
            {
                return true;
            }
            return false;
        }
    }
}
