/*
 * Frames outgoing bytes into a packet marked by STX and ETX, with escaping and an XOR checksum,
 * and parses incoming buffers back into payload bytes. Encode and Decode are the public entry
 * points, and both return null rather than an empty result; the framing constants and
 * MAX_TRANSFER_SIZE come from the AccessItProtocol base class.
 */
using System.Collections.Generic;

using Windows.Storage.Streams;


namespace Briteza.AccessIt.Windows.Common
{
	internal class WrtAccessItProtocol
	{
		public static IBuffer Encode(byte[] data)
		{		
			WrtAccessItTransferPacket packet = WrtAccessItTransferPacket.FromData(data);
			return packet == null || packet.Data == null || packet.Data.Length == 0 ? null : packet.Data;
		}

		public static byte[] Decode(IBuffer data)
		{
			byte[] result = WrtAccessItReceivedPacket.Decode(data);
			return result == null || result.Length == 0 ? null : result;
		}

		private class WrtAccessItTransferPacket : AccessItProtocol
		{
			private byte _checksum;

			public static WrtAccessItTransferPacket FromData(byte[] data)
			{
				return data == null || data.Length == 0 ? null : new WrtAccessItTransferPacket(data);
			}

			public IBuffer Data { get; }

			DataWriter _writer = new DataWriter();

			private WrtAccessItTransferPacket(byte[] data)
			{
				this.Data = Encode(data);
			}

			private IBuffer Encode(byte[] data)
			{
				_writer.WriteByte(STX);
				this.Write(data);
				// The checksum is the XOR of all unescaped payload bytes, and it is escaped in the
				// same way as the payload.
				this.Write(_checksum);
				_writer.WriteByte(ETX);

				var buffer = _writer.DetachBuffer();

				// A frame longer than the transport limit gives null, which Encode passes on.
				if (buffer.Length > MAX_TRANSFER_SIZE)
				{
					return null;
				}

				return buffer;
			}

			private void Write(byte[] values)
			{
				foreach (var value in values)
				{
					this.Write(value);
				}
			}

			private void Write(byte value)
			{
				// Any framing byte in the data is preceded by ESC so that the receiver reads it as
				// data.
				if (value == STX || value == ETX || value == ESC || value == ESC2)
				{
					_writer.WriteByte(ESC);
				}
				_writer.WriteByte(value);

				_checksum = (byte)(_checksum ^ value);
			}
		}

		private class WrtAccessItReceivedPacket : AccessItProtocol
		{
			public static byte[] Decode(IBuffer data)
			{
				var reader = DataReader.FromBuffer(data);
				var raw = new byte[data.Length];
				reader.ReadBytes(raw);

				var result = new List<byte>();

				var stx = false;
				var esc = false;

				// A bare STX restarts collection, and bytes before any STX are dropped. ESC marks
				// the next byte as data, and a bare ESC2 is discarded.
				foreach (var datum in raw)
				{
					if (!esc && datum == ESC)
					{
						esc = true;
						continue;
					}

					if (!esc && datum == STX)
					{
						stx = true;
						esc = false;
						result.Clear();
						continue;
					}

					if (!stx)
					{
						esc = false;
						continue;
					}

					if (!esc && datum == ETX)
					{
						// The collected bytes end with the checksum, so the XOR over all of them
						// is zero for a valid frame. After the checksum is removed, byte 1 must
						// equal the count of the bytes that follow the first two; for example, 5
						// bytes need result[1] == 3. A frame that fails the check is dropped, and
						// parsing waits for the next STX.
						if (result.Count > 2)
						{
							byte checksum = 0;
							foreach (var b in result)
							{
								checksum = (byte)(checksum ^ b);
							}
							if (checksum == 0)
							{
								result.RemoveAt(result.Count - 1);
								return result.Count != result[1] + 2 ? null : result.ToArray();
							}
						}
						stx = false;
						esc = false;

					}
					else if (!esc && datum == ESC2)
					{
						esc = false;
					}
					else
					{
						result.Add(datum);
						esc = false;
					}
				}

				return null;
			}
		}
	}
}
