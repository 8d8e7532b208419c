using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// Collects the memory names from the bracketed list in the +CPBS reply.
    /// </summary>
    internal class GetAvailableContactsMemoriesResponse : ATResponse
    {
        List<string> _memories = new List<string>();

        public IEnumerator<string> Memories 
            {
            get { return _memories.GetEnumerator(); }
            }
            
        public override void Parse (params string[] lines)
        {
            try
            {
                string parameters = GetLineAfterHeader ("+CPBS: ", lines);
                // For +CPBS: ("SM","ME") this gives the bracket contents; the names are stored as
                // returned, without removing quotes.
                string[] memories = ExtractFirstLevelBracketContent (parameters, '(', ')');
                foreach (string s in memories)
                {
                    _memories.Add(s);
                }
            }
            catch (Exception)
            {
                // Any failure is reported as ParseException, and entries added before the failure
                // stay in the list.
                throw new ParseException();
            }
        }
    }
}
