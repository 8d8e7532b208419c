/*
 * Wraps one byte built from two hex characters or from a byte. It shows the byte as hex text, as
 * two nibbles with Nibble1 the high half, and as an 8-bit BitPattern. The nibble setters rebuild
 * the byte with arithmetic, and SwitchNibbles builds a new octet from them.
 */
using System;
using System.Globalization;

namespace LanriNia.Communicator.GSM.PDU
{
  class Octet
  {
    #region vars

    protected byte _value;
    public long MinValue = 0x0;
    public long MaxValue = 0xff;

    #endregion

    //--------------------------------------------------------------------------

    #region .ctors

    public Octet(string octet)
    {
      // Exactly two characters are required, so "A" throws ArgumentException where "0A" is
      // accepted.
      if (octet.Length != 2)
      {
        throw new ArgumentException();
      }
      // For example, "1F" parses to 31. Text that is not hex makes Byte.Parse throw.
      this._value = Byte.Parse(octet, NumberStyles.HexNumber);
    }

    public Octet(byte value)
    {
      if (value > MaxValue || value < MinValue)
      {
        throw new ArgumentException();
      }
      this._value = value;
    }

    #endregion

    //--------------------------------------------------------------------------

    #region Properties

    public byte Value
    {
      get { return this._value; }
      set
      {
        if (value > MaxValue || value < MinValue)
        {
          throw new ArgumentException();
        }
        this._value = value;
      }
    }

    public SemiOctet Nibble1
    {
      get { return new SemiOctet(this.Bits.SubPattern(4, 4)); }
      set
      {
        //first nibble is composed of the four MSBs.
        byte first = (byte)(this._value % 0x10); //the four LSBs of this octet (4 LSBs of new byte)
        // Example: with _value 0x3A and a new nibble of 7, first is 0x0A, second is 0x70, and the
        // result is 0x7A.
        byte second = (byte)(value.ToLong() * 0x10); //the new nibble as the four MSBs
        this._value = (byte)(first + second);
      }
    }

    public SemiOctet Nibble2
    {
      //second nibble is composed of the four LSBs.
      get { return new SemiOctet(this.Bits.SubPattern(4)); }
      set
      {
        // Example: with _value 0x3A and a new nibble of 5, first is 0x30 and the result is 0x35.
        byte first = (byte)(this._value - this._value % 0x10); //the four MSBs of this octet (4 MSBs of new byte)
        byte second = (byte)value.ToLong();
        this._value = (byte)(first + second);
      }
    }

    public Octet SwitchNibbles()
    {
      // The initializer reads both nibbles from this octet and leaves it unchanged, so 0x3A gives
      // a new octet of 0xA3.
      return new Octet(0x0) { Nibble1 = this.Nibble2, Nibble2 = this.Nibble1 };
    }

    #endregion

    //--------------------------------------------------------------------------

    #region Overrides

    public override string ToString()
    {
      // "X2" always writes two uppercase digits, so 10 prints as "0A", the form the string
      // constructor accepts.
      return this._value.ToString("X2");
    }

    public string ToString(string format)
    {
      return this._value.ToString(format);
    }

    #endregion

    //--------------------------------------------------------------------------

    #region Bits

    public BitPattern Bits
    {
      // Each call builds a new pattern from the byte value, so editing it does not change this
      // octet unless it is assigned back.
      get { return new BitPattern(this._value, 8); }
      set
      {
        // Only an 8-bit pattern may replace the byte.
        if (value.Length != 8)
        {
          throw new ArgumentException();
        }
        this._value = (byte)value.Value;
      }
    }
    #endregion
  }
}
