/*
 * Builds the hex string of one SMS-SUBMIT PDU for one part of a message. The fields are written in
 * order: a zero SMSC length, the first octet, the reference, the encoded recipient, protocol ID 0,
 * the coding scheme from the encoder, and a fixed relative validity period. Then come the user
 * data length, an optional concatenation header and the chosen part's hex data. The encoder
 * supplies the part lengths and the hex parts, so the concatenation index must address a part it
 * actually produces.
 */
namespace LanriNia.Communicator.GSM.PDU
{
	using System;
	using System.Text;
	using LanriNia.Communicator.GSMContracts;

	/// <summary>
	/// Summary description for SMSPDUCreator.
	/// </summary>
	internal class PDUCreator
	{
		#region Public types
		public enum SubmittedMessageType
		{
			SMSDeliverReport = 0,
			SMSCommand = 2,
			SMSSubmitt = 1,
			Reserve = 3
		}

		public enum ReceivedMessageType
		{
			SMSDeliver = 0,
			SMSStatusReport = 2,
			SMSSubmitReport = 1,
			Reserved = 3
		}

		public enum ValidityPeriodFormat
		{
			FieldNotPresent,
			Enhanced,
			Relative,
			Absolute
		}
		#endregion
		#region Costructor
		public PDUCreator()
		{
		}
		#endregion


		#region Public methods
		/// <summary>
		/// concatenationIndex is 1-based, and index 0 makes the encoder's part-length lookup throw.
		/// The header flag in the first octet follows the encoder's part count, but the header
		/// itself is only added when concatenationCount is above 1.
		/// </summary>
		public static string ComposePDUSubmit(bool rejectDuplicates, UserDataMessageEncoder userDataMessage, bool requestStatusReport, byte messageReference, string phoneNumber, byte concatenationID, byte concatenationCount, byte concatenationIndex)
		{
			try
			{
				StringBuilder buf = new StringBuilder();
				//Tx Msg Center
				buf.Append(PDUCreator.ToOctet(0));

				//SMS-SUBMIT first octet config
				buf.Append(PDUCreator.SMSSubmitFirstOctet(SubmittedMessageType.SMSSubmitt, rejectDuplicates, ValidityPeriodFormat.Relative, false, userDataMessage.MessagePartCount > 1 ? true : false, requestStatusReport));
				//Message Reference
				buf.Append(PDUCreator.ToOctet(messageReference));
				//Receipient Number and Type encoding
				buf.Append(PDUCreator.EncodePhoneNumber(phoneNumber));
				//Protocol ID
				buf.Append(PDUCreator.ToOctet(0));
				//Data coding schema
				buf.Append(PDUCreator.ToOctet((byte)userDataMessage.CodingScheme));
				//Validity period
				buf.Append("AA");

				int userDataMessagePartLength = userDataMessage.GetUserDataMessagePartLength(concatenationIndex - 1);
				string userDataHeader = "";
				int userDataLengthParameter = userDataMessagePartLength;

				if (concatenationCount > 1)
				{
					userDataHeader = CreateUserDataHeader(CreateConcatenatedMessageInformationElement(concatenationID, concatenationCount, concatenationIndex));
					// For 8-bit and UCS2 data the header is counted in octets. For the default
					// alphabet header octets are counted in 7-bit septets and rounded up; a 6-octet header
					// adds 48/7 = 6, plus 1 for the remainder, giving 7.
					if (((byte)userDataMessage.CodingScheme & 0x0C) != 0)
						userDataLengthParameter += userDataHeader.Length / 2;
					else
					{
						userDataLengthParameter += (userDataHeader.Length / 2) * 8 / 7;
						if (((userDataHeader.Length / 2) % 8) != 0)
							userDataLengthParameter++;
					}
				}

				//User data length
				buf.Append(PDUCreator.ToOctet(userDataLengthParameter));

				//User data
				if (userDataHeader != "")
				{
					buf.Append(userDataHeader);
				}
				// The encoder returns every part, and the 1-based index selects the one sent in
				// this PDU.
				string[] UserDataMessageParts = userDataMessage.ToUserDataMessageParts(userDataHeader.Length / 2);
				string UserDataMessagePart = UserDataMessageParts[concatenationIndex - 1];
				buf.Append(UserDataMessagePart);

				// Convert.ToString writes hex in lowercase, so the whole PDU is uppercased to give
				// a uniform result.
				return buf.ToString().ToUpper();
			}
			catch(Exception ex)
			{
				// The message and stack trace are logged, and the same exception is then thrown
				// on.
				LogFactory.RaiseLogEvent("PDUCreator.ComposePDUSubmit", "Exception", ex.Message + ": " + ex.StackTrace, LogLevel.Error);
				throw ex;
			}
		}
		#endregion

		#region Static private methods

		/// <summary>
		/// PadLeft never shortens, so a count of 3 gives "00001A", while 1 or 2 both give "1A".
		/// Zero or less gives an empty string.
		/// </summary>
		private static string CreateFillBits(int count)
		{
			if (count > 0)
				return "1A".PadLeft(count * 2, '0');
			else
				return "";
		}

		/// <summary>
		/// The type takes bits 0-1, reject duplicates bit 2, validity format bits 3-4, reply path
		/// bit 5, header present bit 6 and status report bit 7. For Submit, Relative (2) and a
		/// header, this gives 1 | 16 | 64 = 0x51.
		/// </summary>
		private static string SMSSubmitFirstOctet(SubmittedMessageType messageType, bool rejectDuplicates, ValidityPeriodFormat validytFormat, bool replyPathExists, bool userDataHeaderExist, bool requestStatusReport)
		{
			byte octet = (byte)((byte)messageType | Convert.ToByte(rejectDuplicates) << 2 | (byte)validytFormat << 3 | Convert.ToByte(replyPathExists) << 5 | Convert.ToByte(userDataHeaderExist) << 6 | Convert.ToByte(requestStatusReport) << 7);
			return ToOctet(octet);
		}

		/// <summary>
		/// "+4712345678" has 10 digits, so (10 &lt;&lt; 8) + 0x81 = 0xA81, and with | 0x10 that is
		/// 0xA91, written "0a91". A number without "+" gets 0xA1 as its type octet. The length
		/// counts digits before any "F" padding.
		/// </summary>
		protected static string EncodePhoneNumber(string phoneNumber)
		{
			bool international = phoneNumber.StartsWith("+");
			if (international)
				phoneNumber = phoneNumber.Remove(0, 1);
			int length = (phoneNumber.Length << 8) + 0x81 | (international ? 0x10 : 0x20);
			if (phoneNumber.Length % 2 == 1)
				phoneNumber = phoneNumber.PadRight(phoneNumber.Length + 1, 'F');			

			// This swaps each pair of neighbouring characters, so "123F" becomes "21F3".
			phoneNumber = ReverseBits(phoneNumber);
			return Convert.ToString(length, 16).PadLeft(4, '0') + phoneNumber;

		}

		/// <summary>
		/// A single 5-octet element gives "05" followed by its 10 hex characters, a 6-octet header.
		/// No elements give an empty string.
		/// </summary>
		protected static string CreateUserDataHeader(params string[] informationElements)
		{
			if (informationElements.Length == 0)
			{
				return "";
			}
			StringBuilder buf = new StringBuilder();
			foreach(string ie in informationElements)
			{
				buf.Append(ie);
			}
			return (ToOctet(buf.Length / 2)).ToUpper() + buf.ToString().ToUpper();
		}

		/// <summary>
		/// With ID 0x2A, count 3 and index 1, this yields "00032A0301".
		/// </summary>
		protected static string CreateConcatenatedMessageInformationElement(byte concatenationID, byte concatenationCount,byte concatenationIndex)
		{
			StringBuilder buf = new StringBuilder();
			buf.Append(ToOctet(0)); // Concatenation within default alphabet
			buf.Append(ToOctet(3)); // Length of Parameter Data
			buf.Append(ToOctet(concatenationID));
			buf.Append(ToOctet(concatenationCount));
			buf.Append(ToOctet(concatenationIndex));
			return buf.ToString().ToUpper();
		}

		public static string ReverseBits(string source)
		{
			return ReverseBits(source, source.Length);
		}

		/// <summary>
		/// Each even-index character is inserted at its own index and each odd one just before the
		/// one before it, so pairs come out reversed. An odd last character stays at the end.
		/// </summary>
		public static string ReverseBits(string source, int length)
		{
			string output = string.Empty;
			
			for(int i=0; i < length; i++)
			{
				output=output.Insert((i % 2==0) ? i : (i-1),source[i].ToString());
			}
			return output;
		}


		private enum UserDataHeaderInformationElementType : byte
		{
			ConcatenatedMessage = 0x00,
			SpecialSMSMessageIndication = 0x01,
			Reserved = 0x02,
			ValueNotUsedToAvoidMisinterpretationAsLFCharacter = 0x03,
			ApplicationPortAdressingScheme8BitAddress = 0x04,
			ApplicationPortAdressingScheme16BitAddress = 0x05,
			SMSCControlParameters = 0x06,
			UDHSourceIndicator = 0x07,
			ConcatenatedMessage16BitReferenceNumber = 0x08,
			WirelessControlMessageProtocoll = 0x09
		}

		#endregion
		#region Utility methods
		/// <summary>
		/// Values 0 to 255 give two lowercase hex digits. Larger values give more digits, and
		/// negative ones give eight.
		/// </summary>
		protected static string ToOctet(int value)
		{
			return Convert.ToString(value, 16).PadLeft(2, '0');
		}
		#endregion
	}
}
