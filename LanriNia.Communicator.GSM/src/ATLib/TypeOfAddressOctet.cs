/*
 * Reads the BCD number type and numbering plan from bit fields of one octet, picked out with
 * BitPattern.SubPattern.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
  class TypeOfAddressOctet: PDU.Octet
  {
    public TypeOfAddressOctet(byte octet): base(octet) { }


    internal BCDNumberType NumberType
    {
      get { return (BCDNumberType)Bits.SubPattern(5, 3).Value; }
    }

    internal BCDNumberingPlan NumberingPlan
    {
      get { return (BCDNumberingPlan)Bits.SubPattern(4).Value; }
    }
  }
}
