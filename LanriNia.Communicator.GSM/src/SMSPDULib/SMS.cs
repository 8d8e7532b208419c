namespace LanriNia.Communicator.GSM.SMSPDULib
{
	using System;
	using System.Globalization;
	using LanriNia.Communicator.GSM.PDU;

	/// <summary>
	/// One SMS read from its PDU as the device lists it: the service centre address first, then an
	/// SMS-DELIVER, a stored SMS-SUBMIT or an SMS-STATUS-REPORT.
	/// </summary>
	internal class SMS
	{
		private const int MessageTypeMask = 0x03;
		private const int UserDataHeaderIndicator = 0x40;
		private const int ValidityPeriodFormatMask = 0x18;

		private string _serviceCenterNumber = "";
		private string _phoneNumber = "";
		private DateTime _serviceCenterTimeStamp = DateTime.MinValue;
		private string _message = "";
		private int _concatenationID = -1;
		private int _concatenationCount = 1;
		private int _concatenationIndex = 1;

		public string ServiceCenterNumber
		{
			get { return _serviceCenterNumber; }
		}

		/// <summary>
		/// The sender of a delivered message, the recipient of a submitted one, or the recipient a
		/// status report is about.
		/// </summary>
		public string PhoneNumber
		{
			get { return _phoneNumber; }
		}

		public DateTime ServiceCenterTimeStamp
		{
			get { return _serviceCenterTimeStamp; }
		}

		public string Message
		{
			get { return _message; }
		}

		/// <summary>
		/// -1 when the message is not one part of a concatenated message.
		/// </summary>
		public int ConcatenationID
		{
			get { return _concatenationID; }
		}

		public int ConcatenationCount
		{
			get { return _concatenationCount; }
		}

		public int ConcatenationIndex
		{
			get { return _concatenationIndex; }
		}

		/// <summary>
		/// The type of the PDU, read from the message type bits of its first octet.
		/// </summary>
		public static SMSType GetSMSType(string pdu)
		{
			int serviceCenterLength = new Octet(pdu.Substring(0, 2)).Value;
			byte firstOctet = new Octet(pdu.Substring(2 + serviceCenterLength * 2, 2)).Value;
			switch (firstOctet & MessageTypeMask)
			{
				case (int)PDUCreator.ReceivedMessageType.SMSDeliver:
				case (int)PDUCreator.SubmittedMessageType.SMSSubmitt:
					return SMSType.SMS;
				case (int)PDUCreator.ReceivedMessageType.SMSStatusReport:
					return SMSType.StatusReport;
				default:
					throw new UnknownSMSTypeException(firstOctet);
			}
		}

		/// <summary>
		/// Reads the PDU into sms; each field is taken off the front of pdu as it is read.
		/// </summary>
		public static void Fetch(SMS sms, ref string pdu)
		{
			SMSType type = GetSMSType(pdu);

			int serviceCenterLength = TakeOctet(ref pdu);
			if (serviceCenterLength > 0)
			{
				byte typeOfAddress = TakeOctet(ref pdu);
				string digits = new OctetString(Take(ref pdu, (serviceCenterLength - 1) * 2)).SwitchNibbles().ToString().TrimEnd('F', 'f');
				sms._serviceCenterNumber = IsInternational(typeOfAddress) ? "+" + digits : digits;
			}

			byte firstOctet = TakeOctet(ref pdu);
			bool submitted = (firstOctet & MessageTypeMask) == (int)PDUCreator.SubmittedMessageType.SMSSubmitt;

			if (type == SMSType.StatusReport)
			{
				TakeOctet(ref pdu); // TP-MR
				sms._phoneNumber = TakeAddress(ref pdu);
				sms._serviceCenterTimeStamp = TakeTimeStamp(ref pdu);
				return;
			}

			if (submitted)
			{
				TakeOctet(ref pdu); // TP-MR
			}
			sms._phoneNumber = TakeAddress(ref pdu);
			TakeOctet(ref pdu); // TP-PID
			byte dataCodingScheme = TakeOctet(ref pdu);
			if (submitted)
			{
				switch (firstOctet & ValidityPeriodFormatMask)
				{
					case (int)ValidityPeriodFormat.Relative:
						TakeOctet(ref pdu);
						break;
					case (int)ValidityPeriodFormat.Enhanced:
					case (int)ValidityPeriodFormat.Absolute:
						Take(ref pdu, 14);
						break;
				}
			}
			else
			{
				sms._serviceCenterTimeStamp = TakeTimeStamp(ref pdu);
			}

			int userDataLength = TakeOctet(ref pdu);
			int userDataHeaderLength = 0;
			if ((firstOctet & UserDataHeaderIndicator) != 0)
			{
				userDataHeaderLength = new Octet(pdu.Substring(0, 2)).Value + 1;
				sms.ReadUserDataHeader(Take(ref pdu, userDataHeaderLength * 2));
			}

			UserDataMessageEncoder encoder;
			int messageLength;
			switch (GetAlphabet(dataCodingScheme))
			{
				case UserDataMessageEncoder.DataCodingScheme._8bit:
					encoder = new EightBitMessage();
					messageLength = userDataLength - userDataHeaderLength;
					break;
				case UserDataMessageEncoder.DataCodingScheme.UCS2:
					encoder = new UCS2Message();
					messageLength = userDataLength - userDataHeaderLength;
					break;
				default:
					encoder = new SevenBitMessage();
					// The length counts septets, the header's included, rounded up.
					messageLength = userDataLength - (userDataHeaderLength * 8 + 6) / 7;
					break;
			}
			encoder.FromUserDataMessageParts(messageLength, userDataHeaderLength, pdu);
			sms._message = encoder.UnicodeEncodedMessage;
			pdu = "";
		}

		/// <summary>
		/// Takes the concatenation information element (8-bit or 16-bit reference) out of the header.
		/// </summary>
		private void ReadUserDataHeader(string header)
		{
			int position = 2;
			while (position + 4 <= header.Length)
			{
				int identifier = new Octet(header.Substring(position, 2)).Value;
				int length = new Octet(header.Substring(position + 2, 2)).Value;
				string data = header.Substring(position + 4, Math.Min(length * 2, header.Length - position - 4));
				if (identifier == 0x00 && length == 3)
				{
					_concatenationID = new Octet(data.Substring(0, 2)).Value;
					_concatenationCount = new Octet(data.Substring(2, 2)).Value;
					_concatenationIndex = new Octet(data.Substring(4, 2)).Value;
				}
				else if (identifier == 0x08 && length == 4)
				{
					_concatenationID = Convert.ToInt32(data.Substring(0, 4), 16);
					_concatenationCount = new Octet(data.Substring(4, 2)).Value;
					_concatenationIndex = new Octet(data.Substring(6, 2)).Value;
				}
				position += 4 + length * 2;
			}
		}

		private static UserDataMessageEncoder.DataCodingScheme GetAlphabet(byte dataCodingScheme)
		{
			if ((dataCodingScheme & 0xC0) == 0x00)
			{
				return (UserDataMessageEncoder.DataCodingScheme)(dataCodingScheme & (int)UserDataMessageEncoder.DataCodingScheme.ReservedMask);
			}
			if ((dataCodingScheme & 0xF0) == 0xF0)
			{
				return (dataCodingScheme & 0x04) != 0 ? UserDataMessageEncoder.DataCodingScheme._8bit : UserDataMessageEncoder.DataCodingScheme._7bit;
			}
			if ((dataCodingScheme & 0xF0) == 0xE0)
			{
				return UserDataMessageEncoder.DataCodingScheme.UCS2;
			}
			return UserDataMessageEncoder.DataCodingScheme._7bit;
		}

		private static bool IsInternational(byte typeOfAddress)
		{
			return (typeOfAddress & 0x70) == 0x10;
		}

		private static string TakeAddress(ref string pdu)
		{
			PDUAddress address = new PDUAddress(pdu);
			int digits = new Octet(pdu.Substring(0, 2)).Value;
			Take(ref pdu, 4 + digits + digits % 2);
			return address.Address;
		}

		/// <summary>
		/// Seven octets of swapped semi-octets: year, month, day, hour, minute, second and the
		/// time zone, which is left out: the time stands as the service centre gave it.
		/// </summary>
		private static DateTime TakeTimeStamp(ref string pdu)
		{
			string digits = new OctetString(Take(ref pdu, 14)).SwitchNibbles().ToString();
			return DateTime.ParseExact(digits.Substring(0, 12), "yyMMddHHmmss", CultureInfo.InvariantCulture);
		}

		private static byte TakeOctet(ref string pdu)
		{
			return new Octet(Take(ref pdu, 2)).Value;
		}

		private static string Take(ref string pdu, int length)
		{
			string part = pdu.Substring(0, length);
			pdu = pdu.Substring(length);
			return part;
		}
	}
}
