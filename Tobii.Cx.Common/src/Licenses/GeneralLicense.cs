using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;


namespace Tobii.Cx.Common.Licenses
{
    public class GeneralLicense
    {
        private const int _Grp1Pos = 0;
        /// <summary>
        /// Layout of the dashed key: 0 version, 1..3 usage codes for the three flag fields, 4
        /// random; 6..7 field 1, 8..10 issue day; 12..13 serial checksum, 14..15 field 2, 16
        /// random; 18..19 field 3, 20..22 key checksum. The dashes sit at 5, 11 and 17.
        /// </summary>
        private const int _LicVersionPos = 0;
        private const int _UsageFlags1Pos = 1;
        private const int _UsageFlags2Pos = 2;
        private const int _UsageFlags3Pos = 3;
        private const int _Random1Pos = 4;

        private const int _Grp2Pos = _Grp1Pos + 6;
        private const int _Flags1Pos = 6;
        private const int _IssuedPos = 8;

        private const int _Grp3Pos = _Grp2Pos + 6;
        private const int _SerialNoCheckSumPos = 12;
        private const int _Flags2Pos = 14;
        private const int _Random2Pos = 16;

        private const int _Grp4Pos = _Grp3Pos + 6;
        private const int _Flags3Pos = 18;
        private const int _CheckSumPos = 20;

        /// <summary>
        /// DateTime2000 is day zero of the issue-day count. 2008 and 2099 bound an accepted issue
        /// date, and 2999 is the base for unrestricted trial ends.
        /// </summary>
        private static readonly DateTime DateTime2000 = new DateTime(2000, 1, 1);
        private static readonly DateTime DateTime2008 = new DateTime(2008, 1, 1);
        private static readonly DateTime DateTime2099 = new DateTime(2099, 1, 1);
        private static readonly DateTime DateTime2999 = new DateTime(2999, 1, 1);

        /// <summary>
        /// Shared by all Create calls and made on first use, so successive keys continue one random
        /// sequence instead of each call seeding a new generator.
        /// </summary>
        private static Random _rand;
        private readonly string _key;

        private GeneralLicense()
        {
        }

        public GeneralLicense(string key)
            : this()
        {
            // UnGarble reverses the garbling and regroups 20 characters as 5-5-5-5, which is the
            // form the length and offset checks expect. A null key throws here.
            _key = KeyLib.UnGarble(key); // New keys are without (-) dashes
        }

        /// <summary>
        /// Returns an empty string when every check passes, else the first failure. Any exception
        /// during the checks becomes a message instead of escaping, so Validate returns false
        /// rather than throwing.
        /// </summary>
        public string GetErrorMessage()
        {
            string msg = string.Empty;
            try
            {
                if (_key == null)
                {
                    return "Key is null";
                }
                if (_key.Length != 23) // 20 digits + 3 dashes
                {
                    return "Key has wrong length";
                }
                // Is key conform the regex, Must contain of 'A-Z' and '0-9'
                Regex regEx = new Regex(@"[0-9A-Z]{5}\-[0-9A-Z]{5}\-[0-9A-Z]{5}\-[0-9A-Z]{5}");
                // The pattern is not anchored, but with the length fixed at 23 any match must
                // cover the whole key.
                if (!regEx.IsMatch(_key))
                {
                    return "Key has wrong format";
                }

                // Check if it is a valid key.
                string sc3 = GetCheckSum3(_key, _CheckSumPos);
                // The checksum reads only even positions 0..18 and is stored in the last three
                // characters.
                if (sc3 != _key.Substring(_CheckSumPos, 3))
                {
                    return "Key has wrong checksum";
                }

                // Check Date. Date must be between 2008 and 2099
                DateTime date = IssuedDate;
                // IssuedDate turns an out-of-range day count into DateTime.MinValue, which always
                // fails this test.
                if (date < DateTime2008 || date > DateTime2099)
                {
                    return "Key has wrong date";
                }
            }
            catch (Exception ex)
            {
                msg = "Exception in GeneralLicenseKey:ErrorMsg: " + ex;
            }
            return msg;
        }

        /// <summary>
        /// Overwrites characters from at onward. The builder never grows, so it must already be
        /// long enough.
        /// </summary>
        private static void SetChars(StringBuilder data, int at, IEnumerable<char> newData)
        {
            foreach (char c in newData)
            {
                data[at++] = c;
            }
        }

        private static void SetRandom(StringBuilder data, int at, int length, Random rand)
        {
            for (int i = 0; i < length; i++)
            {
                data[at++] = KeyLib.ToKeyChar((uint) rand.Next(35)); // 0..34
            }
        }

        /// <summary>
        /// Builds a garbled key. Each flag field holds its value as two base-35 characters, so only
        /// values below 1225 (35 × 35) survive and higher digits are dropped. A field with no value
        /// gets random characters and the RandomValues code instead. The final checksum reads every
        /// earlier field, so it must be written after them, and garbling comes last. serialNo must
        /// not be null.
        /// </summary>
        public static string Create(string serialNo, LicHardwareFlags licensedHardware,
                                   LicApplicationFlags licensedApplications, int tryDays)
        {
            /* Format of license key: xxxxx-xxxxx-xxxxx-xxxxx
             * The characters are generated from 0..9,A..Z excluding O, thus radix is 35
             * The usage flags are together with some random numbers using pseudo random number
             * generator. This is done to get more variations of the same key or license 
             * information.
             */
            StringBuilder s = new StringBuilder("xxxxx-xxxxx-xxxxx-xxxxx");

            if (_rand == null)
            {
                _rand = new Random();
            }


            // Set license version number
            s[_LicVersionPos] = 'A';

            // Set licensed hardware flags or usage field flags
            if (licensedHardware != LicHardwareFlags.None)
            {
                // Usage code 11 encodes as 'B'. Hardware GPS | WLAN = 5 encodes as "05".
                SetChars(s, _UsageFlags1Pos, KeyLib.ToKeyChars((uint) FieldUsageFlags.HardwareEnabledFlags, 1));
                SetChars(s, _Flags1Pos, KeyLib.ToKeyChars((uint) licensedHardware, 2));
            }
            else
            {
                SetChars(s, _UsageFlags1Pos, KeyLib.ToKeyChars((uint) FieldUsageFlags.RandomValues, 1));
                SetRandom(s, _Flags1Pos, 2, _rand);
            }

            // Set licensed application flags
            if (licensedApplications != LicApplicationFlags.None)
            {
                SetChars(s, _UsageFlags2Pos, KeyLib.ToKeyChars((uint) FieldUsageFlags.ApplicationEnabledFlags, 1));
                SetChars(s, _Flags2Pos, KeyLib.ToKeyChars((uint) licensedApplications, 2));
            }
            else
            {
                SetChars(s, _UsageFlags2Pos, KeyLib.ToKeyChars((uint) FieldUsageFlags.RandomValues, 1));
                SetRandom(s, _Flags2Pos, 2, _rand);
            }

            // Set license date
            if (tryDays != 0)
            {
                SetChars(s, _UsageFlags3Pos, KeyLib.ToKeyChars((uint) FieldUsageFlags.TrialTime, 1));
                SetChars(s, _Flags3Pos, KeyLib.ToKeyChars((uint) tryDays, 2));
            }
            else
            {
                SetChars(s, _UsageFlags3Pos, KeyLib.ToKeyChars((uint) FieldUsageFlags.RandomValues, 1));
                SetRandom(s, _Flags3Pos, 2, _rand);
            }


            // Set random chars    
            SetRandom(s, _Random1Pos, 1, _rand);

            // Set random number to ensure that the same license gives different license codes 
            SetRandom(s, _Random2Pos, 1, _rand);

            // Whole days since DateTime2000 in local time, written as three base-35 characters (at
            // most 42874). IssuedDate accepts only 2000..36865.
            TimeSpan timeSpan = DateTime.Now - DateTime2000; // Start day for valid issue date

            // Set the issue date
            SetChars(s, _IssuedPos, KeyLib.ToKeyChars((uint) timeSpan.Days, 3));

            // Set checksum of SerialNo
            SetChars(s, _SerialNoCheckSumPos, GetCheckSum2(serialNo, serialNo.Length));

            // Set final checksum of key
            SetChars(s, _CheckSumPos, GetCheckSum3(s.ToString(), _CheckSumPos));

            // Mess up things a little
            string key = KeyLib.Garble(s.ToString());

            return key;
        }

        /// <summary>
        /// License key in a readable format. Mixed up characters.
        /// </summary>
        public string Key
        {
            // Garble strips the dashes and re-encodes, so this returns the garbled 5-5-5-5 form,
            // the same form Create returns.
            get { return KeyLib.Garble(_key); }
        }

        /// <summary>
        /// Two-character serial checksum over the even indices of p. Only characters at or above
        /// '0' count.
        /// </summary>
        private static string GetCheckSum2(string p, int length)
        {
            uint sc1 = 0;
            uint sc2 = 0;


            for (int i = 0; i < length; i += 2) // Note skips the dashes
            {
                char ch = p[i];
                if (ch >= '0')
                {
                    sc1 += ch*((uint) i%2 + 1);
                    sc2 += ch*((uint) i%5 + 1) + sc1%17;
                }
            }
            // Each sum keeps only its last base-35 digit, so 36 becomes '1'.
            return KeyLib.ToKeyChars(sc1, 1) + KeyLib.ToKeyChars(sc2, 1);
        }

        /// <summary>
        /// Three-character key checksum in the order cs3, cs1, cs2. cs1 and cs2 are reduced mod 35
        /// by ToKeyChars, and cs3 blends all three sums.
        /// </summary>
        private static string GetCheckSum3(string p, int length)
        {
            // Three character checksum ensures that there is high reliability in 
            // the cryptographic strength of the Key, to avoid producing one that is 
            // easily cracked, and also further reduces the risk of an invalid Key somehow 
            // validating.

            uint cs1 = 0;
            uint cs2 = 0;
            uint cs3 = 0;
            for (int i = 0; i < length; i += 2) // Note skips the dashes
            {
                char ch = p[i];
                // Not symbols or control characters
                if (ch >= '0')
                {
                    cs1 += ch*((uint) i%2 + 1);
                    cs2 += ch*((uint) i%5 + 1) + cs1%19;
                    cs3 += ch*((uint) (i + 1)%7 + 1) + ch;
                }
            }

            cs3 = (3*cs1 + cs2 + cs3)%35;
            return KeyLib.ToKeyChars(cs3, 1) + KeyLib.ToKeyChars(cs1, 1) + KeyLib.ToKeyChars(cs2, 1);
        }

        /// <summary>
        /// The field usage specifier must have unique bit patterns
        /// </summary>
        private int FieldData(FieldUsageFlags usage)
        {
            // Searches all three slots for the usage code, so a field is found whichever slot
            // holds it. Returns 0 when no slot carries the code.
            int retVal = 0;
            if (Field1Usage == usage)
            {
                // 1 + 2 + 2 + 1 = 6, the field 1 offset.
                retVal = KeyLib.FromKeyChars(_key.Substring(1 + 2 + 2 + 1, 2));
            }
            else if (Field2Usage == usage)
            {
                retVal = KeyLib.FromKeyChars(_key.Substring(_Flags2Pos, 2));
            }
            else if (Field3Usage == usage)
            {
                // 3 + 2 + 4 + 2 + 4 + 2 + 1 = 18, the field 3 offset.
                retVal = KeyLib.FromKeyChars(_key.Substring(3 + 2 + 4 + 2 + 4 + 2 + 1, 2));
            }
            return retVal;
        }

        /// <summary>
        /// Reads one usage character. A character outside the alphabet makes FromKeyChars throw
        /// ApplicationException.
        /// </summary>
        private FieldUsageFlags FieldUsage(int pos)
        {
            return (FieldUsageFlags) KeyLib.FromKeyChars(_key.Substring(pos, 1));
        }

        public FieldUsageFlags Field1Usage
        {
            get { return FieldUsage(_UsageFlags1Pos); }
        }

        public FieldUsageFlags Field2Usage
        {
            get { return FieldUsage(_UsageFlags2Pos); }
        }

        public FieldUsageFlags Field3Usage
        {
            get { return FieldUsage(_UsageFlags3Pos); }
        }

        public bool Validate()
        {
            return GetErrorMessage() == string.Empty;
        }

        public bool Validate(string serialNo)
        {
            bool isOk = GetErrorMessage() == string.Empty;
            if (isOk)
            {
                // 12 is the serial checksum offset. A null serialNo throws here, but only once the
                // key itself is valid.
                isOk = _key.Substring(12, 2) == GetCheckSum2(serialNo, serialNo.Length);
            }

            return isOk;
        }

        /// <summary>
        /// Returns hardware enabled flags as of bitmasked binary data. You need to convert to use
        /// </summary>
        public LicHardwareFlags LicensedHardware
        {
            // None when no field carries hardware flags.
            get { return (LicHardwareFlags) FieldData(FieldUsageFlags.HardwareEnabledFlags); }
        }

        /// <summary>
        /// Returns application enabled flags as of bitmasked binary data. You need to convert to use
        /// </summary>
        public LicApplicationFlags LicensedApplications
        {
            get { return (LicApplicationFlags) FieldData(FieldUsageFlags.ApplicationEnabledFlags); }
        }

        /// <summary>
        /// Returns the license end TrialTimeEnd date for the license.
        /// If no trial time is set than the End date is set to 2999
        /// </summary>
        public DateTime TrialTimeEnd
        {
            get
            {
                // End = issue day + trial days + 23.95 hours. For example, 30 days ends on the
                // 30th day after issue at about 23:57.
                DateTime start = IssuedDate;
                int days = FieldData(FieldUsageFlags.TrialTime);
                // Zero covers both a stored zero and no trial field at all, and both count as
                // unrestricted.
                if (days == 0)
                {
                    start = DateTime2999; // Unrestricted version
                }
                // 23.95 hours equals about 23 hours and 57 minutes
                return start.AddDays(days).AddHours(23.95);
            }
        }

        /// <summary>
        /// Returns the Issued date for the license key
        /// </summary>
        public DateTime IssuedDate
        {
            get
            {
                DateTime start = DateTime2000;
                int days = KeyLib.FromKeyChars(_key.Substring(8, 3));
                // Days outside 2000..36865 yield DateTime.MinValue, which GetErrorMessage rejects
                // as outside 2008..2099.
                if (days < 2000 || days > 36865)
                {
                    days = 0; // Limit to a reasonable low value, to ensure that dates are valid
                    start = DateTime.MinValue;
                }
                return start.AddDays(days);
            }
        }

        /// <summary>
        /// Recomputed on every read.
        /// </summary>
        public string ErrorMsg
        {
            get { return GetErrorMessage(); }
        }

        public override string ToString()
        {
            // The un-garbled, dashed form, not what Key returns.
            return _key;
        }
    }
}
