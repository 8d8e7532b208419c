// Replacement for Windows.Storage.Streams: byte buffers with a writer and a reader over them.
using System;
using System.Collections.Generic;
using System.Text;

namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
        uint Length { get; }
    }

    public enum ByteOrder
    {
        LittleEndian,
        BigEndian
    }

    public enum UnicodeEncoding
    {
        Utf8
    }

    /// <summary>A buffer over a byte array.</summary>
    public class Buffer : IBuffer
    {
        internal readonly byte[] Bytes;

        public Buffer(byte[] bytes)
        {
            Bytes = bytes;
            Length = (uint)bytes.Length;
        }

        public uint Length { get; }
    }

    public class DataWriter
    {
        private readonly List<byte> _bytes = new List<byte>();

        public void WriteByte(byte value)
        {
            _bytes.Add(value);
        }

        /// <summary>Hands out what was written and starts over empty.</summary>
        public IBuffer DetachBuffer()
        {
            var buffer = new Buffer(_bytes.ToArray());
            _bytes.Clear();
            return buffer;
        }
    }

    public class DataReader
    {
        private readonly byte[] _bytes;
        private int _position;

        private DataReader(IBuffer buffer)
        {
            _bytes = new byte[buffer.Length];
            Array.Copy(((Buffer)buffer).Bytes, _bytes, _bytes.Length);
        }

        public ByteOrder ByteOrder { get; set; }
        public UnicodeEncoding UnicodeEncoding { get; set; }

        public static DataReader FromBuffer(IBuffer buffer)
        {
            return new DataReader(buffer);
        }

        public void ReadBytes(byte[] value)
        {
            Array.Copy(_bytes, _position, value, 0, value.Length);
            _position += value.Length;
        }

        /// <summary>Reads codeUnitCount bytes as UTF-8 text.</summary>
        public string ReadString(uint codeUnitCount)
        {
            string text = Encoding.UTF8.GetString(_bytes, _position, (int)codeUnitCount);
            _position += (int)codeUnitCount;
            return text;
        }
    }
}
