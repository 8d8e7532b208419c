/*
 * Holds a hex string as a list of Octet values, two characters per octet, along with the number of
 * semi-octets it was built from. It can also produce a copy with every octet's nibbles switched.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LanriNia.Communicator.GSM.PDU
{
    /// <summary>
    /// A representation of an octet string: http://en.wikipedia.org/wiki/Octet_%28computing%29
    /// </summary>
    internal class OctetString
    {

        private int _semiOctetsCount = 0;
		private List<Octet> _octetString = new List<Octet>();

        internal OctetString(string octets)
            : this(octets, octets.Length)
        {
        }

        internal OctetString(string octets, int semiOctetsCount)
        {
            for (int i = 0; i < semiOctetsCount; i += 2)
            {
                // An odd count ends in a single digit padded with F, so "12345" gives 12, 34 and
                // 5F.
                string octet = octets.Substring(i, Math.Min(2, octets.Length - i));
                if (octet.Length == 1)
                    octet += "F";

                _octetString.Add(new Octet(octet));
            }

            _semiOctetsCount = semiOctetsCount;
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            foreach (Octet octet in _octetString)
            {
                builder.Append(octet.ToString());
            }
            return builder.ToString();
        }

        public OctetString SwitchNibbles()
        {
            // An empty string adds no octets, so the copy starts empty and takes this instance's
            // semi-octet count.
            OctetString os = new OctetString("");
            os._semiOctetsCount = _semiOctetsCount;

            foreach (Octet octet in _octetString)
            {
                os._octetString.Add(octet.SwitchNibbles());
            }
            return os;
        }

    }
}
