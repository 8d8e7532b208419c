/*
 * Splits a +CPMS: reply into three storage entries, each made of a name, a used count and a
 * capacity. It exposes them as read-only properties, which hold null and zero until Parse
 * succeeds.
 */
using System;

namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// Response for command AT+CPMS?
    /// </summary>
    internal class GetCurrentMessageStorageResponse : ATResponse
    {
        #region Private fields
        private string _memory1;
        private int _memory1Used;
        private int _memory1Capacity;

        private string _memory2;
        private int _memory2Used;
        private int _memory2Capacity;

        private string _memory3;
        private int _memory3Used;
        private int _memory3Capacity;
        #endregion

        #region Properties
        public int Memory3Capacity
        {
            get { return _memory3Capacity; }
        }

        public int Memory3Used
        {
            get { return _memory3Used; }
        }

        public string Memory3
        {
            get { return _memory3; }
        }

        public int Memory2Capacity
        {
            get { return _memory2Capacity; }
        }

        public int Memory2Used
        {
            get { return _memory2Used; }
        }

        public string Memory2
        {
            get { return _memory2; }
        }

        public string Memory1
        {
            get { return _memory1; }
        }

        public int Memory1Capacity
        {
            get { return _memory1Capacity; }
        }

        public int Memory1Used
        {
            get { return _memory1Used; }
        }
        #endregion

        #region Abstract member overrides
        /// <summary>
        /// The reply must have at least nine comma-separated items, read as three name, used,
        /// capacity triples. For example, "SM",3,20,"SM",3,20,"ME",0,50 gives Memory1 SM with 3 of
        /// 20 used and Memory3 ME with 0 of 50. Too few items or a non-numeric count raises
        /// ParseException, and fields assigned before the failing item keep their new values.
        /// </summary>
        public override void Parse(params string[] lines)
        {
            try
            {
                string parameters = GetParameters("+CPMS: ", lines);
                string[] parts = parameters.Split(',');

                // Whitespace is trimmed before the quotes, so a part such as space-quote-SM-quote
                // still becomes SM.
                _memory1 = parts[0].Trim().Trim("\"".ToCharArray());
                _memory1Used = Convert.ToInt32(parts[1].Trim());
                _memory1Capacity = Convert.ToInt32(parts[2].Trim());

                _memory2 = parts[3].Trim().Trim("\"".ToCharArray());
                _memory2Used = Convert.ToInt32(parts[4].Trim());
                _memory2Capacity = Convert.ToInt32(parts[5].Trim());

                _memory3 = parts[6].Trim().Trim("\"".ToCharArray());
                _memory3Used = Convert.ToInt32(parts[7].Trim());
                _memory3Capacity = Convert.ToInt32(parts[8].Trim());
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }
        #endregion
    }
}
