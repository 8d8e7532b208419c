namespace LanriNia.Communicator.GSM.PDU
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	///<summary>
	/// Message text in the GSM 7-bit default alphabet: one septet per character (two for the
	/// characters of the extension table), packed eight septets into seven octets.
	/// </summary>
	internal class SevenBitMessage : UserDataMessageEncoder
	{
		private byte[] _encodedMessage = new byte[0];
		/// <summary>
		/// 160 septets fill the 140 octets of a single part.
		/// </summary>
		private const int EncodedMessagePartMaxLength = 160;
		/// <summary>
		/// Concatenated parts lose 7 septets to the 6-octet user data header, leaving 153.
		/// </summary>
		private const int EncodedConcatenatedMessagePartMaxLength = 153;
		private const byte Escape = 0x1B;
		private const char Unknown = '?';

		private const string DefaultAlphabet =
			"@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞ\u001bÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?" +
			"¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà";
		private const string ExtensionCharacters = "\f^{}\\[~]|€";
		private static readonly byte[] ExtensionSeptets = { 0x0A, 0x14, 0x28, 0x29, 0x2F, 0x3C, 0x3D, 0x3E, 0x40, 0x65 };

		public override DataCodingScheme CodingScheme
		{
			get
			{
				return DataCodingScheme._7bit;
			}
		}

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
				StringBuilder text = new StringBuilder();
				for (int i = 0; i < _encodedMessage.Length; i++)
				{
					byte septet = _encodedMessage[i];
					if (septet == Escape && i + 1 < _encodedMessage.Length)
					{
						int extension = Array.IndexOf(ExtensionSeptets, _encodedMessage[++i]);
						text.Append(extension < 0 ? ' ' : ExtensionCharacters[extension]);
					}
					else
					{
						text.Append(DefaultAlphabet[septet & 0x7F]);
					}
				}
				return text.ToString();
			}
			set
			{
				List<byte> septets = new List<byte>();
				foreach (char c in value)
				{
					int index = DefaultAlphabet.IndexOf(c);
					int extension = ExtensionCharacters.IndexOf(c);
					if (index >= 0 && index != Escape)
					{
						septets.Add((byte)index);
					}
					else if (extension >= 0)
					{
						septets.Add(Escape);
						septets.Add(ExtensionSeptets[extension]);
					}
					else
					{
						septets.Add((byte)DefaultAlphabet.IndexOf(Unknown));
					}
				}
				_encodedMessage = septets.ToArray();
			}
		}

		/// <summary>
		/// Septets after a header start on a septet boundary: the fill bits that follow the header's
		/// octets.
		/// </summary>
		private static int FillBits(int userDataHeaderLength)
		{
			return (7 - (userDataHeaderLength * 8) % 7) % 7;
		}

		public override void FromUserDataMessageParts(int userDataMessageLength, int userDataHeaderLength, params string[] userDataMessageParts)
		{
			int fillBits = FillBits(userDataHeaderLength);
			List<byte[]> unpackedMessageParts = new List<byte[]>();
			foreach (string messagePart in userDataMessageParts)
			{
				byte[] octets = new byte[messagePart.Length / 2];
				for (int i = 0; i < octets.Length; i++)
				{
					octets[i] = new Octet(messagePart.Substring(i * 2, 2)).Value;
				}
				byte[] septets = new byte[Math.Max(0, (octets.Length * 8 - fillBits) / 7)];
				for (int i = 0; i < septets.Length; i++)
				{
					int bit = fillBits + i * 7;
					int value = octets[bit / 8] >> (bit % 8);
					if (bit % 8 > 1)
					{
						value |= octets[bit / 8 + 1] << (8 - bit % 8);
					}
					septets[i] = (byte)(value & 0x7F);
				}
				unpackedMessageParts.Add(septets);
			}
			// The declared length counts septets; a last septet made of padding bits is dropped.
			_encodedMessage = join<byte>(unpackedMessageParts, userDataMessageLength);
		}

		public override string[] ToUserDataMessageParts(int userDataHeaderLength)
		{
			int fillBits = FillBits(userDataHeaderLength);
			List<string> encodedMessageParts = new List<string>();
			foreach (byte[] septets in EncodedMessageParts)
			{
				byte[] octets = new byte[(fillBits + septets.Length * 7 + 7) / 8];
				for (int i = 0; i < septets.Length; i++)
				{
					int bit = fillBits + i * 7;
					octets[bit / 8] |= (byte)(septets[i] << (bit % 8));
					if (bit % 8 > 1)
					{
						octets[bit / 8 + 1] |= (byte)(septets[i] >> (8 - bit % 8));
					}
				}
				StringBuilder octetStringBuilder = new StringBuilder();
				foreach (byte octet in octets)
				{
					octetStringBuilder.Append(new Octet(octet).ToString());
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
					return 1;
				}
				return (_encodedMessage.Length + EncodedConcatenatedMessagePartMaxLength - 1) / EncodedConcatenatedMessagePartMaxLength;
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
				return _encodedMessage.Length - (index * EncodedConcatenatedMessagePartMaxLength);
			}
		}
	}
}
