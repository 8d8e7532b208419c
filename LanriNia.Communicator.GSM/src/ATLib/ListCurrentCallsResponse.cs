/*
 * Turns the lines of an AT+CLCC reply into call entries keyed by call ID. Each line is split at
 * commas into five fixed fields, then an optional number with its type-of-address byte, then an
 * optional phone book entry. Any conversion or indexing failure surfaces as ParseException.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM.ATLib
{
    class ListCurrentCallsResponse : ATResponse
    {
        internal Dictionary<int, CLCCEntry> CurrentCalls
        {
            get
            {
                return _currentCalls;
            }
        }
        public override void Parse(params string[] lines)
        {
            try
            {
                // Clearing first means a reused response holds only the latest reply, and an empty
                // lines array leaves the dictionary empty.
                _currentCalls.Clear();
                // AT+CLCC Response can have any number of responses
                // including none, which means there was no response in the
                // buffer
                CLCCEntry currentCall;
                string line;
                string[] parts;
                TypeOfAddressOctet toa;

                foreach (string l in lines)
                {
                    currentCall = new CLCCEntry();
                    line = GetParameters("+CLCC: ", l);

                    parts = line.Split(',');

                    currentCall.ID = Convert.ToInt32(parts[0]);
                    currentCall.Direction =
                        (CLCCEntryDirection)Convert.ToInt32(parts[1]);
                    currentCall.State =
                        (CLCCEntryState)Convert.ToInt32(parts[2]);
                    currentCall.Mode =
                        (CLCCEntryMode)Convert.ToInt32(parts[3]);
                    currentCall.MultipartCall =
                        (CLCCEntryMPTY)Convert.ToInt32(parts[4]);
                    // Number and address type come as a pair, so a line with exactly six fields
                    // fails on parts[6] and raises ParseException.
                    if (parts.Length >  5)
                    {
                        currentCall.Number = parts[5].Trim('\"');
                        // The byte is split by TypeOfAddressOctet into number type and numbering
                        // plan, and a value outside 0–255 fails Convert.ToByte.
                        toa = new TypeOfAddressOctet(
                                      Convert.ToByte(parts[6]));
                        currentCall.NumberType = toa.NumberType;
                        currentCall.NumberingPlan = toa.NumberingPlan;
                    }
                    if (parts.Length > 7)
                    {
                        currentCall.PhoneBookEntry = parts[7];
                    }

                    // Dictionary.Add throws on a repeated call ID, so two lines with the same ID
                    // make the whole parse fail.
                    _currentCalls.Add(currentCall.ID, currentCall);

                }
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }

        Dictionary<int, CLCCEntry> _currentCalls =
            new Dictionary<int, CLCCEntry>();
    }
}
