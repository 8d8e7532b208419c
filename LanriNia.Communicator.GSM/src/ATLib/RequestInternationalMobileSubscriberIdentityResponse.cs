/*
 * Keeps the AT+CIMI reply verbatim as ID by joining all lines with the platform newline and then
 * removing the trailing one.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LanriNia.Communicator.GSM.ATLib
{
    class RequestInternationalMobileSubscriberIdentityResponse : ATResponse
    {
        string _id = null;
        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        public override void Parse(params string[] lines)
        {
            try
            {
                // An empty lines array leaves the builder empty, so the Remove call gets a
                // negative start index and the parse fails with ParseException.
                StringBuilder s = new StringBuilder();
                foreach (string line in lines)
                {
                    s.AppendLine(line);
                }
                // remove the last line terminator
                s.Remove(s.Length - Environment.NewLine.Length, Environment.NewLine.Length);


                _id = s.ToString();
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }
    }
}
