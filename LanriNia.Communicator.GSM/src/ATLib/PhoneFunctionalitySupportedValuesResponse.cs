/*
 * Parses the first line of the AT+CFUN=? reply into the accepted functionality levels and a flag
 * for the not-reset option. Supports and SupportsNotResettingME then answer from that stored
 * state.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM.ATLib
{
    class PhoneFunctionalitySupportedValuesResponse : ATResponse
    {
        List<PhoneFunctionality> _functionalities =
                                new List<PhoneFunctionality>();
        bool _doNotResetME = false;
        internal bool Supports(PhoneFunctionality fun)
        {
            foreach (PhoneFunctionality f in _functionalities)
            {
                if (fun == f)
                {
                    return true;
                }
            }
            return false;
        }

        internal bool SupportsNotResettingME
        {
            get
            {
                return _doNotResetME;
            }
        }

        public override void Parse(params string[] lines)
        {
            try
            {
                // Element 0 goes to ATLineParser.ParseList as the level list. Element 1, if
                // present, is searched for a "0" option.
                string[] paramListAndOptionalRST =
                                ExtractFirstLevelBracketContent(lines[0], '(', ')');

                int[] paramList = ATLineParser.ParseList(paramListAndOptionalRST[0]);
                for (int i = 0; i < paramList.Length; i++)
                {
                    // Levels are appended without clearing, so parsing twice into one object
                    // repeats entries; Supports only tests membership, so its answers are
                    // unchanged.
                    _functionalities.Add((PhoneFunctionality)paramList[i]);
                }
                // The flag starts false and is only ever set to true here, so a reply without a
                // second group reports no support.
                if ((paramListAndOptionalRST.Length > 1) &&
                    (paramListAndOptionalRST[1].Contains("0")))
                {
                    _doNotResetME = true;
                }


            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }
    }

}
