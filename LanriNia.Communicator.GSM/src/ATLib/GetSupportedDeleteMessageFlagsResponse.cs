/*
 * Records the message indexes and delete flags from a +CMGD: test reply, so IsValidIndex and
 * Supports can check a planned deletion.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM.ATLib
{
    internal class GetSupportedDeleteMessageFlagsResponse : ATResponse
    {
        #region Private fields
        private List<int> _supportedIndexes = new List<int>();
        private List<DeleteMessageFlag> _supportedFlags = new List<DeleteMessageFlag>();
        #endregion

        #region Public methods
        public bool Supports(DeleteMessageFlag flag)
        {
            return _supportedFlags.Contains(flag);
        }

        public bool IsValidIndex(int index)
        {
            return _supportedIndexes.Contains(index);
        }
        #endregion


        #region Abstract member implementation
        public override void Parse(params string[] lines)
        {
            // Both lists are emptied first, so each Parse replaces earlier results instead of
            // adding to them.
            _supportedFlags.Clear();
            _supportedIndexes.Clear();

            // Even if the supported delete message command returned nothing, 
            // delete specified message no flag is always supported
            _supportedFlags.Add(DeleteMessageFlag.DeleteSpecifiedMessageNoFlag);
            // An empty reply skips parsing and leaves only the no-flag entry with no valid index,
            // so IsValidIndex then returns false for every index.
            if (lines.Length > 0)
            {
                try
                {
                    string parameters = GetParameters("+CMGD: ", lines);
                    // The first bracket group holds indexes and the second holds flags. For
                    // (1,2,3),(0,1,2,3,4) the indexes become 1, 2 and 3, and flags 0 to 4 are
                    // added after the no-flag entry. A missing second group adds no flags.
                    string[] param_parts = ExtractFirstLevelBracketContent(parameters, '(', ')');

                    if (param_parts.Length >= 1)
                    {
                        int[] indexes = ParseList(param_parts[0]);
                        _supportedIndexes.AddRange(indexes);
                    }
                    if (param_parts.Length >= 2)
                    {
                        int[] supportedFlags =
                            ParseList(param_parts[1]);
                        foreach (int i in supportedFlags)
                        {
                            _supportedFlags.Add((DeleteMessageFlag)i);
                        }
                    }
                }
                catch (Exception)
                {
                    throw new ParseException();
                }
            }
        }
        #endregion
    }
}
