/*
 * Encodes text as UTF-8 bytes for 8-bit SMS user data and converts it to and from hex strings of
 * message parts. A message of up to 140 bytes is sent as one part, and a longer one is cut into
 * 136-byte parts. MessagePartCount and GetUserDataMessagePartLength follow the same split, so a
 * sender can ask for the length of each part and then pick that part from ToUserDataMessageParts.
 */
namespace LanriNia.Communicator.GSM.PDU
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	///<summary>
	///
	/// Summary description for EightBitMessage.
	/// </summary>
	internal class EightBitMessage : UserDataMessageEncoder
	{
		private byte[] _encodedMessage = new byte[0];
		private const int EncodedMessagePartMaxLength = 140; // 140 bytes => 140 chars 
		private const int EncodedConcatenatedMessagePartMaxLength = 136; // 136 bytes => 136 chars
		
		public override DataCodingScheme CodingScheme
		{
			get
			{
				return DataCodingScheme._8bit;
			}
		}

		/// <summary>
		/// A 300-byte message gives parts of 136, 136 and 28 bytes, while a 140-byte message stays
		/// one part. An empty message gives no parts at all.
		/// </summary>
		List<byte[]> EightBitEncodedMessageParts
		{
			get
			{
				if (_encodedMessage.Length <= EncodedMessagePartMaxLength)
				{
					return split<byte>(_encodedMessage, EncodedMessagePartMaxLength);
				}
				else
				{
					return split<byte>(_encodedMessage, EncodedConcatenatedMessagePartMaxLength);
				}
			}
		}



		public override string UnicodeEncodedMessage
		{
			get
			{
				return UTF8Encoding.UTF8.GetString(_encodedMessage);
			}
			set
			{
				_encodedMessage = UTF8Encoding.UTF8.GetBytes(value);
			}
		}

		/// <summary>
		/// Each part is read two hex characters per byte, so a trailing odd character is dropped.
		/// The joined bytes are then cut to userDataMessageLength.
		/// </summary>
		public override void FromUserDataMessageParts(int userDataMessageLength, int userDataHeaderLength, params string[] userDataMessageParts)
		{
			List<byte[]> unpackedEightBitEncodedMessgeParts = new List<byte[]>();
			foreach(string messagePart in userDataMessageParts)
			{
				byte[] unpackedEightBitEncodedMessgePart = new byte[messagePart.Length / 2];
				for(int i = 0; i < unpackedEightBitEncodedMessgePart.Length; i++)
				{
					unpackedEightBitEncodedMessgePart[i] = new Octet(messagePart.Substring(i * 2, 2)).Value;
				}
				unpackedEightBitEncodedMessgeParts.Add(unpackedEightBitEncodedMessgePart);
			}
			_encodedMessage = join<byte>(unpackedEightBitEncodedMessgeParts, userDataMessageLength);
		}

		/// <summary>
		/// Each byte becomes a two-character hex string through Octet, so a 136-byte part yields
		/// 272 characters.
		/// </summary>
		public override string[] ToUserDataMessageParts(int userDataHeaderLength)
		{
			List<string> encodedMessageParts = new List<string>();
			StringBuilder charBuf;
			foreach(byte[] eightBitEncodedMessagePart in EightBitEncodedMessageParts)
			{
				charBuf = new StringBuilder();
				foreach(byte eightBitEncodedOctet in eightBitEncodedMessagePart)
				{
					charBuf.Append(new Octet(eightBitEncodedOctet).ToString());
				}
				encodedMessageParts.Add(charBuf.ToString());
			}
			return encodedMessageParts.ToArray();
		}
		
		public override string ToString()
		{
			return UnicodeEncodedMessage;
		}
		
		public override int MessagePartCount
		{
			get
			{
				if (_encodedMessage.Length <= EncodedMessagePartMaxLength)
				{
					// Length 0 through 140 gives 1, matching the split into one part.
					return 1;
				}
				else
				{
					// 300 octets give (300+135)/136 = 3 parts.
					return (_encodedMessage.Length + EncodedConcatenatedMessagePartMaxLength - 1) / EncodedConcatenatedMessagePartMaxLength;
				}
			}
		}

		/// <summary>
		/// For 300 bytes, indexes 0 and 1 give 136 and the last index, 2, gives 300 - 272 = 28. For
		/// a single part, index 0 gives the whole length.
		/// </summary>
		public override int GetUserDataMessagePartLength(int index)
		{
			if (index < 0 || index >= this.MessagePartCount)
			{
				throw new IndexOutOfRangeException();
			}

			if (index < this.MessagePartCount - 1)
			{
				return EncodedConcatenatedMessagePartMaxLength;
			}
			else
			{
				return _encodedMessage.Length - (index * EncodedConcatenatedMessagePartMaxLength);
			}
		}
	}
}
