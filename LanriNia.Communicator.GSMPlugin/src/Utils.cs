/*
 * Static helpers for phone numbers, dates and text previews. Phone numbers are cleaned by removing
 * brackets, dashes and spaces, then either validated as an optional '+' and digits, or compared
 * with and without a country code prefix. Dates are converted to local time and printed in the
 * current culture's short formats. Text is shortened to a length, cut after a sentence end or a
 * word, with " ..." appended.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace LanriNia.Communicator.GSMPlugin
{
    public static class Utils
    {
        private const string LineCutEnding = " ...";

        public static string CleanupPhoneNumber(string phoneNumber)
        {
            char[] remove = new char[] { '(', ')', '-', ' ' };
            if (phoneNumber == null)
            {
                throw new ArgumentNullException("phoneNumber");
            }
            // Splitting leaves empty pieces where characters were removed, and Join drops them:
            // "(555) 12-34" becomes "5551234"; dots, slashes and '+' are kept.
            return String.Join(String.Empty, phoneNumber.Split(remove));
        }

        /// <summary>
        /// Cleans up the phone number and checks that it is a valid international number.
        /// </summary>
        /// <param name="source">Phone number.</param>
        /// <param name="destination">The cleaned up phone number, or null if it is not valid.</param>
        /// <returns>True if the phone number was formated. Otherwise false.</returns>
        public static bool TryGetFormatedPhoneNumber(string source, out string destination)
        {
            if (source == null) { throw new ArgumentNullException("source"); }

            string phoneNumberCleanedUp = CleanupPhoneNumber(source);

            // Length counts the '+', so "+" with 15 digits fails while 15 bare digits pass; the
            // regex allows one leading '+' and then only digits.
            bool formatSucceeded = phoneNumberCleanedUp.Length <= 15 && 
                Regex.IsMatch(phoneNumberCleanedUp, @"\A(\+)?([\d])+\z");
            //out var is set to null or the value to be output is assigned to the out var
            destination = formatSucceeded ? phoneNumberCleanedUp : null;
            //return whether the operation was successful
            return formatSucceeded;

        }

        public static bool ArePhoneNumbersSame(string contactNumber, string callingNumber, string countryCode)
        {
            string contactnumber = Utils.CleanupPhoneNumber(contactNumber);
            string callingnumber = Utils.CleanupPhoneNumber(callingNumber);
            // Example: contact "555 1234", caller "+1555-1234", code "+1": the plain forms differ,
            // but "+1" and "5551234" joined equal the caller's "+15551234", so the second check
            // matches.
            string countrycode = countryCode + contactnumber;
            string countrycode2 = countryCode + callingnumber;
            if (contactnumber.Equals(callingnumber))
            {
                return true;
            }
            if (countrycode.Equals(callingnumber))
            {
                return true;
            }
            if (countrycode2.Equals(contactnumber))
            {
                return true;
            }
            return false;
        }

        public static string FormatDateToLocaleStandards(DateTime dDate)
        {
            // ToLocalTime leaves Local values as they are and treats Unspecified ones as UTC.
            DateTime newTime = dDate.ToLocalTime();
            return newTime.ToShortDateString() + " " + dDate.ToLocalTime().ToShortTimeString();
        }

        public static string CutToLastWordOrFirstSentence(string strText)
        {
            return CutToLastWordOrFirstSentence(strText, 30);
        }

        public static string CutToLastWordOrFirstSentence(string text, int maxLength)
        {
            text = text.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " ");
            text = text.Trim(new char[] { ' ' });
            if (text.Length <= maxLength)
            {
                return text;
            }
            // Room is kept for " ...": with maxLength 30 the text is cut to 26 characters, so
            // "Hello there. How are you doing today?" becomes "Hello there. ..." after the period
            // at index 11.
            maxLength = maxLength - LineCutEnding.Length;
            text = text.Substring(0, maxLength);
            int indexPeriod = text.LastIndexOf('.');
            int indexQuestionMark = text.LastIndexOf('?');
            int indexExclemationMark = text.LastIndexOf('!');
            // The latest of the three marks wins; -1 means none was found.
            int sentenceEndingIndex = Max(new int[] { indexPeriod, indexQuestionMark, indexExclemationMark });

            if (sentenceEndingIndex != -1)
            {
                return text.Substring(0, sentenceEndingIndex + 1) + Utils.LineCutEnding;
            }
            else
            {
                // Without a sentence end, cut before the last space; with no space either, the
                // hard cut is kept.
                int indexSpace = text.LastIndexOf(' ');
                if (indexSpace >= 0)
                {
                    return text.Substring(0, indexSpace) + Utils.LineCutEnding;
                }

                return text + Utils.LineCutEnding;
            }
        }

        public static int Max(params int[] nElements)
        {
            // The first element seeds the maximum, so an empty array throws.
            int nMax = nElements[nElements.GetLowerBound(0)];
            for (int i = nElements.GetLowerBound(0) + 1; i <= nElements.GetUpperBound(0); ++i)
            {
                if (nElements[i] > nMax)
                {
                    nMax = nElements[i];
                }
            }
            return nMax;
        }
    }
}
