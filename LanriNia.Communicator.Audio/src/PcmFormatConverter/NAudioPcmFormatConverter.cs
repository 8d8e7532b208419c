using System.IO;

using System.Linq;
using NAudio.Wave;
using LanriNia.Communicator.Audio.Recording;

namespace LanriNia.Communicator.Audio.PcmFormatConverter
{
    /// <summary>
    /// Converts a formatted sound buffers to another format
    /// Makes it possible to play the sound to different audio device formats
    /// Note that only one buffer may be converted at a time
    /// </summary>
    internal class NAudioPcmFormatConverter : IPcmFormatConverter
    {
        /// <summary>
        /// Converted output accumulates here across calls until it is dequeued or cleared, so only
        /// one conversion should be in flight at a time.
        /// </summary>
        private readonly AudioBufferCache _audioBufferCache;

        public NAudioPcmFormatConverter()
        {
            _audioBufferCache=new AudioBufferCache();
        }

        /// <summary>
        /// Converts the audio buffer.
        /// </summary>
        /// <param name="sourceBuffer">The source buffer.</param>
        /// <param name="sourceFormatDesc">The source format desc.</param>
        /// <param name="targetFormatDesc">The target format desc.</param>
        public void ConvertAudioBuffer(byte[] sourceBuffer,PcmFormatDescription sourceFormatDesc,PcmFormatDescription targetFormatDesc)
        {
            // Make a source formattype for the buffer that was read from the sound file
            var src = new WaveFormat(sourceFormatDesc.Frequency, sourceFormatDesc.BitsPerSample.ToShort(), (int)sourceFormatDesc.Channels);

            // Make a target formattype for the buffer :
            // This is the desired format, supported by the audio device
            var target = new WaveFormat(targetFormatDesc.Frequency, targetFormatDesc.BitsPerSample.ToShort(), (int)targetFormatDesc.Channels);

            // Two streams (IO-streams) are loaded - one for reading and one for writing
            using (var ms = new MemoryStream(sourceBuffer))
            {
                // The raw stream reads the bytes as headerless PCM in the source format, so the
                // buffer must not contain a file header or it is played as sound.
                using (var rs = new RawSourceWaveStream(ms, src))
                {
                    // The conversion stream handles the actual conversion from src to target
                    using (WaveFormatConversionStream cs = new WaveFormatConversionStream(target, rs))
                    {
                        // Everything converted is appended to the cache before the streams are
                        // disposed; nothing is returned to the caller directly.
                        ConvertAudioBuffers(cs);
                    }
                }
            }
        }

        /// <summary>
        /// Dequeues the target buffer.
        /// </summary>
        /// <param name="numberOfBytes">The number of bytes.</param>
        /// <returns></returns>
        public byte[] DequeueTargetBuffer(int numberOfBytes)
        {
            // Takes up to the requested byte count from the front of the converted output, in the
            // order it was added.
            var dequeueBytes=_audioBufferCache.DequeueBytes(numberOfBytes);
            return dequeueBytes;
        }

        /// <summary>
        /// Clears the target buffer.
        /// </summary>
        public void ClearTargetBuffer()
        {
            // Drops any converted bytes not yet dequeued, so call it before a new conversion when
            // leftovers must not be mixed in.
            _audioBufferCache.Clear();
        }

        /// <summary>
        /// Gets the length of the target buffer.
        /// </summary>
        /// <value>The length of the target buffer.</value>
        public int TargetBufferLength
        {
            get
            {
                // Counts bytes still waiting in the cache, not the size of the last conversion.
                return _audioBufferCache.Length;
            }
        }

        #region private functions

        /// <summary>
        /// Convert audio, using desired formatting
        /// </summary>
        /// <param name="waveFormatConversionStream">The wave format conversion stream.</param>
        private void ConvertAudioBuffers(WaveFormatConversionStream waveFormatConversionStream)
        {
            // Read size per pass; the conversion stream may return fewer bytes than this, so every
            // pass copies only the bytes actually read.
            var bufferSize = 1000;
            var buffer = new byte[bufferSize];

            // Continuously read in the converted audio samples into the output buffer
            bool isRunning = true;
            while (isRunning)
            {
                // A read of zero bytes is the only exit from the loop; a stream that never returns
                // zero would keep it running.
                int bytesRead = waveFormatConversionStream.Read(buffer, 0, bufferSize);
                if (bytesRead > 0)
                {
                    // A fresh copy is needed because the same read buffer is reused on the next
                    // pass.
                    _audioBufferCache.AddBuffer(buffer.Take(bytesRead).ToArray());
                }
                else
                {
                    // No more data available in the stream ( the end of the buffer has been reached)
                    isRunning = false;
                }
            }
        }

        #endregion
    }
}
