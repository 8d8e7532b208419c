/*
 * Builds the AT+CFUN set command from Functionality and ResetME; no payload comes back.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    class PhoneFunctionalitySetCommand : ATCommand<NoResponse>
    {
        bool _resetME = true;
        public bool ResetME
        {
            get
            {
                return _resetME;
            }
            set
            {
                _resetME = value;
            }
        }
        private PhoneFunctionality _fun;

        public PhoneFunctionality Functionality
        {
            get
            {
                return _fun;
            }
            set
            {
                _fun = value;
            }
        }

        public override string CommandLine
        {
            get
            {
                int iFun = (int)_fun;
                // ResetME defaults to true and leaves out the second argument, e.g. level 1 gives
                // "AT+CFUN=1". False appends ",0" to give "AT+CFUN=1,0", an option the
                // supported-values response reports through SupportsNotResettingME.
                if (_resetME)
                {
                    return string.Format("AT+CFUN={0}", iFun);
                }
                else
                {
                    return string.Format("AT+CFUN={0},0", iFun);
                }
            }
        }
    }
}
