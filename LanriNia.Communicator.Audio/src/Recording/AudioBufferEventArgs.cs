/*
 * Carries an audio byte block and the count of valid bytes in it to AudioBufferReceived handlers.
 */
using System;

namespace LanriNia.Communicator.Audio.Recording
{
    public class AudioBufferEventArgs : EventArgs
    {
        private readonly byte[] _buffer;
        private readonly int _length;

        public AudioBufferEventArgs(byte[] buffer, int length)
        {
            _buffer = buffer;
            _length = length;
        }

        public byte[] Buffer
        {
            get
            {
                return _buffer;
            }
        }

        public int Length
        {
            get
            {
                return _length;
            }
        }
    }
}
