/*
 * Holds audio byte blocks in arrival order and hands them out as one contiguous array of up to a
 * requested size. Each operation takes the lock before touching the list, so the recorder callback
 * and the sender can share one cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanriNia.Communicator.Audio.Recording
{
    internal class AudioBufferCache
    {
        /// <summary>
        /// Static, so every cache instance shares this one lock.
        /// </summary>
        private static readonly object locker = new object();
        private readonly List<byte[]> _bufferQueue;

        internal AudioBufferCache()
        {
            _bufferQueue = new List<byte[]>();
        }

        internal void Clear()
        {
            lock (locker)
            {
                _bufferQueue.Clear();
            }
        }

        internal void AddBuffer(byte[] buffer)
        {
            lock (locker)
            {
                _bufferQueue.Add(buffer);
            }
        }

        internal int Length 
        {
            get
            {
                lock (locker)
                {
                    return _bufferQueue.Sum(buffer => buffer.Length);
                }
            }
        }

        /// <summary>
        /// The size is capped at the cached total, so asking for more returns a shorter array.
        /// Example: blocks of 4 and 6 bytes with a request for 7 copy all 4 bytes, then 3 from the
        /// second block. The other 3 bytes are put back at the front as a new block.
        /// </summary>
        internal byte[] DequeueBytes(int numberOfBytes)
        {
            var numberOfBytesToCopy = Math.Min(numberOfBytes, this.Length);
            var resultBytes = new byte[numberOfBytesToCopy];

            int numberOfCopiedBytes = 0;
            lock (locker)
            {
                while (_bufferQueue.Count > 0 && numberOfCopiedBytes < numberOfBytesToCopy)
                {
                    var firstBuffer = _bufferQueue.First();
                    _bufferQueue.RemoveAt(0);

                    int numberOfBytesToCopyFromBuffer = Math.Min(firstBuffer.Length, numberOfBytesToCopy - numberOfCopiedBytes);
                    Buffer.BlockCopy(firstBuffer, 0, resultBytes, numberOfCopiedBytes, numberOfBytesToCopyFromBuffer);
                    
                    numberOfCopiedBytes += numberOfBytesToCopyFromBuffer;
                    if (numberOfBytesToCopyFromBuffer < firstBuffer.Length)
                    {
                        var remainingBytes = new byte[firstBuffer.Length - numberOfBytesToCopyFromBuffer];
                        Buffer.BlockCopy(firstBuffer, numberOfBytesToCopyFromBuffer, remainingBytes, 0, remainingBytes.Length);
                        _bufferQueue.Insert(0, remainingBytes);
                    }
                }
            }
            return resultBytes;
        }
    }
}
