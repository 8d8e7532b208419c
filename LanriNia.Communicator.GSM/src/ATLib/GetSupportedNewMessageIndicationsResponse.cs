/*
 * Reads the five bracketed option lists of a +CNMI: test reply into separate lists, in the order
 * mode, MT, BM, DS and BFR. Each Supports overload then checks a single value against the list for
 * its own enum type.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// Response for command GetSupportedNewMessageIndicationsCommand
    /// </summary>
    internal class GetSupportedNewMessageIndicationsResponse : ATResponse
    {
        #region Private fields
        /// <summary>
        /// The lists are never cleared, so parsing a second reply adds its values to those already
        /// held.
        /// </summary>
        private List<NewMessageIndicationsMode> _modes = new List<NewMessageIndicationsMode>();
        private List<NewMessageIndicationMT> _mts = new List<NewMessageIndicationMT>();
        private List<NewMessageIndicationBM> _bms = new List<NewMessageIndicationBM>();
        private List<NewMessageIndicationDS> _dss = new List<NewMessageIndicationDS>();
        private List<NewMessageIndicationBFR> _bfrs = new List<NewMessageIndicationBFR>();
        #endregion

        #region Public methods
        /// <summary>
        /// The argument's enum type picks the overload at compile time, so each value is tested
        /// only against its own list. An empty list, as before Parse, gives false.
        /// </summary>
        internal bool Supports(NewMessageIndicationsMode mode)
        {
            foreach (NewMessageIndicationsMode newMode in _modes)
            {
                if (newMode == mode)
                {
                    return true;
                }
            }
            return false;
        }

        internal bool Supports(NewMessageIndicationMT mt)
        {
            foreach (NewMessageIndicationMT newMt in _mts)
            {
                if (newMt == mt)
                {
                    return true;
                }
            }
            return false;
        }

        internal bool Supports(NewMessageIndicationBM bm)
        {
            foreach (NewMessageIndicationBM newBm in _bms)
            {
                if (newBm == bm)
                {
                    return true;
                }
            }
            return false;
        }

        internal bool Supports(NewMessageIndicationDS ds)
        {
            foreach (NewMessageIndicationDS newDs in _dss)
            {
                if (newDs == ds)
                {
                    return true;
                }
            }
            return false;
        }

        internal bool Supports(NewMessageIndicationBFR bfr)
        {
            foreach (NewMessageIndicationBFR newBfr in _bfrs)
            {
                if (newBfr == bfr)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Abstract member overrides
        public override void Parse(params string[] lines)
        {
            try
            {
                string parameters = GetParameters("+CNMI: ", lines);                
                // Expects at least five first-level groups. For example,
                // (0,1,2),(0,1),(0,2),(0,1),(0,1) gives modes 0, 1 and 2 and MT values 0 and 1,
                // and so on for the remaining lists.
                string[] modeMtBmDsBfrListsStr = ExtractFirstLevelBracketContent(parameters, '(', ')');

                int[] modes = ParseList(modeMtBmDsBfrListsStr[0]);
                foreach (int i in modes)
                {
                    // Values are cast without range checks, so a number with no named member is
                    // still stored and can be matched by Supports.
                    _modes.Add((NewMessageIndicationsMode)i);
                }

                int[] mts = ParseList(modeMtBmDsBfrListsStr[1]);
                foreach (int i in mts)
                {
                    _mts.Add((NewMessageIndicationMT)i);
                }

                int[] bms = ParseList(modeMtBmDsBfrListsStr[2]);
                foreach (int i in bms)
                {
                    _bms.Add((NewMessageIndicationBM)i);
                }

                int[] dss = ParseList(modeMtBmDsBfrListsStr[3]);
                foreach (int i in dss)
                {
                    _dss.Add((NewMessageIndicationDS)i);
                }

                // A reply with only four groups fails here with an index error, which is reported
                // as ParseException after the first four lists were already filled.
                int[] bfrs = ParseList(modeMtBmDsBfrListsStr[4]);
                foreach (int i in bfrs)
                {
                    _bfrs.Add((NewMessageIndicationBFR)i);
                }
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }
        #endregion
    }
}
