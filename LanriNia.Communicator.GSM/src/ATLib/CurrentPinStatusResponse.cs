/*
 * Holds the PIN state text read from a +CPIN: reply, next to constants for the status words it may
 * hold.
 */
using System;

namespace LanriNia.Communicator.GSM.ATLib
{
    internal class CurrentPinStatusResponse : ATResponse
    {
        /// <summary>
        /// Known status words. Parse does not check the stored text against them, so callers
        /// compare Status with these themselves.
        /// </summary>
        internal const string MEReady = "READY";
        internal const string MESimPin = "SIM PIN";
        internal const string MESimPuk = "SIM PUK";
        internal const string MEPhSimPin = "PH-SIM PIN";
        internal const string MEPhFsimPin = "PH-FSIM PIN";
        internal const string MEPhFsimPuk = "PH-FSIM PUK";
        internal const string MESimPin2 = "SIM PIN2";
        internal const string MESimPuk2 = "SIM PUK2";
        internal const string MEPhNetPin = "PH-NET PIN";
        internal const string MEPhNetPuk = "PH-NET PUK";
        internal const string MEPhNetSubPin = "PH-NETSUB PIN";
        internal const string MEPhNetSubPuk = "PH-NETSUB PUK";
        internal const string MEPhSpPin = "PH-SP PIN";
        internal const string MEPhSpPuk = "PH-SP PUK";
        internal const string MEPhCorpPin = "PH-CORP PIN";
        internal const string MEPhCorpPuk = "PH-CORP PUK";
        
        private string _status;

        internal string Status
        {
            get { return _status; }
            set { _status = value; }
        }
        #region Abstract method implementation
        /// <summary>
        /// Stores whatever GetParameters returns for the +CPIN: prefix, such as READY or SIM PIN,
        /// with no further trimming or validation here.
        /// </summary>
        public override void Parse(params string[] lines)
        {
            try
            {
                string parameters = GetParameters("+CPIN: ", lines);
                _status = parameters;
            }
            catch (Exception)
            {
                // Rethrows the original exception unchanged, so, unlike most sibling responses, a
                // failure here is not turned into ParseException.
                throw;
            }
        }
        #endregion
    }
}
