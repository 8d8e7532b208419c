using System;
using System.IO;

namespace LanriNia.Communicator.Audio
{
    /// <summary>
    /// Defined fields for a filename/buffer and answers the question,
    /// is this a memory audio item or a file name audio item
    /// </summary>
    public class AudioItem
    {
        /// <summary>
        /// File item: the buffer stays null and IsInMemory is false.
        /// </summary>
        public AudioItem(string path)
        {
            _path = path;
            _isInMemory = false;
        }

        /// <summary>
        /// The array is stored as given, not copied, so later changes by the caller show up in the
        /// item.
        /// </summary>
        public AudioItem(byte[] buffer)
        {
            _buffer = buffer;
            _isInMemory = true;
        }

        /// <summary>
        /// Read errors are swallowed; the item is still marked in memory, and its buffer may be
        /// null or only partly filled.
        /// </summary>
        public AudioItem(UnmanagedMemoryStream stream)
        {
            try
            {
                _buffer = new byte[stream.Length];
                // The cast to int limits the stream to int range, and the count returned by the
                // read is not checked.
                stream.Read(_buffer, 0, (int)stream.Length);
            }
            catch (Exception)
            {
            }

            _isInMemory = true;
        }


        // Is it an audio item located in memory or a file?
        /// <summary>
        /// Gets a value indicating whether this instance is in memory.
        /// </summary>
        /// <value><c>true</c> if this instance is in memory; otherwise, <c>false</c>.</value>
        internal bool IsInMemory
        {
            get
            {
                return _isInMemory;
            }
        }

        /// <summary>
        /// Gets the path.
        /// </summary>
        /// <value>The path.</value>
        internal string Path
        {
            get
            {
                return _path;
            }
        }

        /// <summary>
        /// Gets the buffer.
        /// </summary>
        /// <value>The buffer.</value>
        internal byte[] Buffer
        {
            get
            {
                return _buffer;
            }
        }        
        
        // Is it an audio item located in memory?
        private readonly bool _isInMemory;

        // Its path or buffer
        private readonly string _path;
        private readonly byte[] _buffer;

    }
}
