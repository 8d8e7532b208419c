/*
 * Turns the AT+CFUN? reply into a PhoneFunctionality by converting the text after "+CFUN: " to an
 * integer; any failure becomes ParseException.
 */
using System;

namespace LanriNia.Communicator.GSM.ATLib
{
    class PhoneFunctionalityGetResponse : ATResponse
    {
        private PhoneFunctionality _functionality;

        public PhoneFunctionality Functionality
        {
            get
            {
                return _functionality;
            }
        }

        public override void Parse(params string[] lines)
        {
            try
            {
                string sFun = GetParameters("+CFUN: ", lines);
                int iFun = Convert.ToInt32(sFun);
                // The cast also accepts integers that have no enum member, and these pass through
                // as raw values.
                _functionality = (PhoneFunctionality)iFun;
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }
    }
}
