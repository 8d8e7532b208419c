/*
 * A fixed-length run of bits held in one long, used for building and splitting PDU fields. Bit 0
 * is the least significant bit of the value. The constructors fill bits through the indexer.
 * SubPattern cuts a window of bits out, and ToString prints the bits from the highest index down.
 */
using System;
using System.Text;

namespace LanriNia.Communicator.GSM.PDU
{
    internal class BitPattern
    {
        /// <summary>
        /// Bits past _length stay zero when set through the indexer, but the long constructor
        /// stores the value as given.
        /// </summary>
        private long _value;
        private int _length;

        public BitPattern(long value, int length)
        {
            this._value = value;
            this._length = length;
        }

        public BitPattern(BitPattern source)
        {
            this._value = source._value;
            this._length = source._length;
        }

        /// <summary>
        /// The last character becomes bit 0, so "110" gives bits 1 and 2 set and Value 6; any
        /// character other than '1' gives a 0 bit.
        /// </summary>
        public BitPattern(string bitPattern)
        {
            this._value = 0;
            this._length = bitPattern.Length;
            for(int i=0; i<bitPattern.Length; i++)
            {
                this[i] = bitPattern[_length-i-1]=='1';
            }
        }

        /// <summary>
        /// Array index i becomes bit i, the same order ToArray returns.
        /// </summary>
        public BitPattern(bool[] bitArray)
        {
            this._value = 0;
            this._length = bitArray.Length;
            for(int i=0; i<bitArray.Length; i++)
            {
                this[i] = bitArray[i];
            }
        }

        public bool this[int index]
        {
            get
            {
                // Only the upper bound is checked against the length.
                if(index>=this._length)
                {
                    throw new ArgumentOutOfRangeException();
                }
                long bitMask = (1L << index);
                return ((this._value & bitMask) > 0);        
            }
            set
            {
                if(index>=this._length)
                {
                    throw new ArgumentOutOfRangeException();
                }
                long bitMask = (1L << index);
                if(value)
                {
                    this._value |= bitMask;
                }
                else
                {
                    this._value &= ~bitMask;
                }
            }
        }

        public static BitPattern OnBit
        {
            get { return new BitPattern(1, 1); }
        }

        public static BitPattern OffBit
        {
            get { return new BitPattern(0, 1); }
        }

        public long Value
        {
            get { return (this._value); }
        }

        public int Length
        {
            get { return (this._length); }
        }

        public BitPattern SubPattern(int length)
        {
            return(SubPattern(0, length));
        }

        public BitPattern SubPattern(int startIndex, int length)
        {
            long maskedValue;
            // For value 54 (110110), SubPattern(2, 3) shifts to 13 (1101), masks with 7 and gives
            // 5 (101) with length 3.
            long mask = ( (long)1 << length ) - 1;
            maskedValue = ((this._value >> startIndex) & mask);

            return(new BitPattern(maskedValue, length));
        }

        public bool[] ToArray()
        {
            bool[] bitArray = new bool[this._length];
            for(int i=0; i<this._length; i++)
            {
                bitArray[i] = this[i];
            }
            return(bitArray);
        }

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Going from the highest index down prints the most significant bit first, matching
            // the string constructor.
            for(int i=this._length-1; i>=0; i--)
            {
                if(this[i])
                {
                    stringBuilder.Append("1");
                }
                else
                {
                    stringBuilder.Append("0");
                }
            }
            return(stringBuilder.ToString());
        }
    }
}
