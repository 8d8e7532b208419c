/*
 * Turns a +CNMI: reply into up to five indication settings, read by position from its
 * comma-separated values: mode, MT, BM, DS and BFR.
 */
using System;

namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// Response for command GetCurrentNewMessageIndicationsCommand
    /// </summary>
    internal class GetCurrentNewMessageIndicationsResponse : ATResponse
    {
        #region Properties
        public NewMessageIndicationBFR BFR
        {
            get { return _bfr; }
        }

        public NewMessageIndicationDS DS
        {
            get { return _ds; }
        }

        public NewMessageIndicationBM BM
        {
            get { return _bm; }
        }

        public NewMessageIndicationMT MT
        {
            get { return _mt; }
        }

        public NewMessageIndicationsMode Mode
        {
            get { return _mode; }
        }
        #endregion

        #region Abstract member overrides
        /// <summary>
        /// Each position is assigned only when the reply has that many items, so a reply of 2,1
        /// sets Mode and MT and leaves BM, DS and BFR at their Undefined defaults. Convert.ToInt32
        /// accepts surrounding spaces. An empty or non-numeric item raises FormatException, which
        /// is reported as ParseException after earlier positions were already set.
        /// </summary>
        public override void Parse(params string[] lines)
        {
            try
            {
                string parameters = GetParameters("+CNMI: ", lines);
                string[] parts = parameters.Split(',');

                if (parts.Length > 0)
                {
                    _mode = (NewMessageIndicationsMode) Convert.ToInt32(parts[0]);
                }
                if (parts.Length > 1)
                {
                    _mt = (NewMessageIndicationMT) Convert.ToInt32(parts[1]);
                }
                if (parts.Length > 2)
                {
                    _bm = (NewMessageIndicationBM) Convert.ToInt32(parts[2]);
                }
                if (parts.Length > 3)
                {
                    _ds = (NewMessageIndicationDS) Convert.ToInt32(parts[3]);
                }
                if (parts.Length > 4)
                {
                    _bfr = (NewMessageIndicationBFR) Convert.ToInt32(parts[4]);
                }
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }
        /// <summary>
        /// Fields start as Undefined, so a property read before Parse, or one whose position was
        /// missing from the reply, reports Undefined.
        /// </summary>
        private NewMessageIndicationsMode _mode = NewMessageIndicationsMode.Undefined;
        private NewMessageIndicationMT _mt = NewMessageIndicationMT.Undefined;
        private NewMessageIndicationBM _bm = NewMessageIndicationBM.Undefined;
        private NewMessageIndicationDS _ds = NewMessageIndicationDS.Undefined;
        private NewMessageIndicationBFR _bfr = NewMessageIndicationBFR.Undefined;
        #endregion
    }
}
