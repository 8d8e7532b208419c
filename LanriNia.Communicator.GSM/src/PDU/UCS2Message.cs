/*
 * Encodes text as big-endian UTF-16 (UCS2) bytes for SMS user data and converts it to and from hex
 * strings of message parts. Up to 140 bytes (70 characters) fit one part, and longer text is cut
 * into 134-byte parts (67 characters). MessagePartCount and GetUserDataMessagePartLength follow
 * that same split, so part lengths match the strings ToUserDataMessageParts returns.
 */
namespace LanriNia.Communicator.GSM.PDU
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	///<summary>
	///
	/// Summary description for UCS2Message.
	/// </summary>
	internal class UCS2Message : UserDataMessageEncoder
	{
		private byte[] _encodedMessage = new byte[0];
		private const int EncodedMessagePartMaxLength = 140; // 70 chars => 140 bytes
		private const int EncodedConcatenatedMessagePartMaxLength = 134; // 67 chars => 134 bytes
		
		public override DataCodingScheme CodingScheme
		{
			get
			{
				return DataCodingScheme.UCS2;
			}
		}

		/// <summary>
		/// A 200-byte message (100 characters) gives parts of 134 and 66 bytes. Since 134 is even,
		/// each cut falls between two-byte code units.
		/// </summary>
		List<byte[]> EncodedMessageParts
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
				return System.Text.Encoding.BigEndianUnicode.GetString(_encodedMessage);
			}
			set
			{
				_encodedMessage = System.Text.Encoding.BigEndianUnicode.GetBytes(value);
			}
		}

		/// <summary>
		/// Two hex characters make one byte, and join cuts the result to userDataMessageLength
		/// bytes before it is decoded as big-endian UTF-16.
		/// </summary>
		public override void FromUserDataMessageParts(int userDataMessageLength, int userDataHeaderLength, params string[] userDataMessageParts)
		{
			List<byte[]> unpackedEncodedMessgeParts = new List<byte[]>();
			foreach(string messagePart in userDataMessageParts)
			{
				byte[] unpackedEncodedMessgePart = new byte[messagePart.Length / 2];
				for(int i = 0; i < unpackedEncodedMessgePart.Length; i++)
				{
					unpackedEncodedMessgePart[i] = new Octet(messagePart.Substring(i * 2, 2)).Value;
				}
				unpackedEncodedMessgeParts.Add(unpackedEncodedMessgePart);
			}
			_encodedMessage = join<byte>(unpackedEncodedMessgeParts, userDataMessageLength);
		}

		public override string[] ToUserDataMessageParts(int userDataHeaderLength)
		{
			List<string> encodedMessageParts = new List<string>();
			StringBuilder octetStringBuilder;
			foreach(byte[] encodedMessagePart in EncodedMessageParts)
			{
				octetStringBuilder = new StringBuilder();
				foreach(byte encodedOctet in encodedMessagePart)
				{
					octetStringBuilder.Append(new Octet(encodedOctet).ToString());
				}
				encodedMessageParts.Add(octetStringBuilder.ToString());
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
					// Up to 140 bytes fit in a single part.
					return 1;
				}
				else
				{
					// For 200 bytes this is (200 + 133) / 134 = 2 parts.
					return (_encodedMessage.Length + EncodedConcatenatedMessagePartMaxLength - 1) / EncodedConcatenatedMessagePartMaxLength;
				}
			}
		}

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
				// For 200 bytes, index 1 gives 200 - 134 = 66.
				return _encodedMessage.Length - (index * EncodedConcatenatedMessagePartMaxLength);
			}
		}
	}
}
