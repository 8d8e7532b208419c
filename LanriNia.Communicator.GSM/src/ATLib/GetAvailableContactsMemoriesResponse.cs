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
                string parameters = GetParameters ("+CPBS: ", lines);
                // For +CPBS: ("SM","ME") this gives the bracket contents; quotes are removed and
                // the list split, so the names stored are SM and ME.
                string[] memories = ExtractFirstLevelBracketContent (parameters, '(', ')');
                foreach (string s in memories)
                {
                    _memories.AddRange(s.Replace("\"", "").Split(','));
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
