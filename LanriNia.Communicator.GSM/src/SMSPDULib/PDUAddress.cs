/*
 * Parses a PDU address field: a length octet, a type-of-address octet, and the address digits as
 * swapped semi-octets. The number type is read from the type octet, and Address renders the value
 * by type. International numbers get a leading "+", alphanumeric ones are decoded as 7-bit text,
 * and all others are returned as plain digits.
 */
namespace LanriNia.Communicator.GSM.SMSPDULib
{
	using LanriNia.Communicator.GSM.PDU;

	/// <summary>
	/// Summary description for PDUAddress.cs.
	/// </summary>
	internal class PDUAddress
	{
		internal PDUAddress(string pduPart)
		{
			Parse(pduPart);
		}

		internal void Parse(string pduPart)
		{
			_addressLength = new Octet(pduPart.Substring(0, 2));
			_typeOfAddress = new Octet(pduPart.Substring(2, 2));
			// The value is padded to whole octets, so an address length of 11 reads 12 hex
			// characters.
			int length = _addressLength.Value % 2 == 0 ? _addressLength.Value : _addressLength.Value + 1;
			_addressValue = new OctetString(pduPart.Substring(4, length));
		}

		internal TypeOfNumber NumberType
		{
			get
			{
				return (TypeOfNumber)(byte)_typeOfAddress.Nibble1.BitPattern.SubPattern(0, 3).Value;
			}
		}

		internal NumberingPlanIdentification NumberPlanIdentification
		{
			get
			{
				return (NumberingPlanIdentification)(byte)_typeOfAddress.Nibble2.BitPattern.Value;
			}
		}

		internal string Address
		{
			get
			{

				switch (NumberType)
				{
					case TypeOfNumber.InternationalNumber:
						// Swapping the nibbles restores digit order, and cutting to the address
						// length drops the "F" fill digit.
						return "+" + _addressValue.SwitchNibbles().ToString().Substring(0, _addressLength.Value);
					case TypeOfNumber.AlphanumericNumber:
						SevenBitMessage sbm = new SevenBitMessage();
						// The length counts semi-octets, so 14 gives 56 bits, or 56 / 7 = 8
						// septets to decode.
						sbm.FromUserDataMessageParts(_addressLength.Value * 4 / 7, 0, _addressValue.ToString());
						return sbm.UnicodeEncodedMessage;
					default:
						return _addressValue.SwitchNibbles().ToString().Substring(0, _addressLength.Value);
				}
			}
		}

		private Octet _addressLength;
		private Octet _typeOfAddress;
		private OctetString _addressValue;

		internal enum TypeOfNumber : byte
		{
			Unknown,
			InternationalNumber,
			NationalNumber,
			NetworkSpecificNumber,
			SubscriberNumber,
			AlphanumericNumber,
			AbbreviationNumber,
			ReservedForExtension
		}

		internal enum NumberingPlanIdentification : byte
		{
			Unknown,
			ISDN_TelephoneNumberingPlan,
			Reserved1,
			DataNumberingPlan,
			TelexNumberingPlan,
			Reserved2,
			Reserved3,
			Reserved4,
			NationalNumberingPlan,
			PrivateNumberingPlan,
			ERMESNumberingPlan,
			Reserved5,
			Reserved6,
			Reserved7,
			Reserved8,
			ReservedForExtension
		}
	}
}
