/*
 * Converts PCM buffers between formats into a target buffer, which callers dequeue by byte count
 * or clear.
 */
namespace LanriNia.Communicator.Audio.PcmFormatConverter
{
    internal interface IPcmFormatConverter
    {
        void ConvertAudioBuffer(byte[] sourceBuffer, PcmFormatDescription sourceFormat, PcmFormatDescription targetFormat);
        byte[] DequeueTargetBuffer(int numberOfBytes);
        void ClearTargetBuffer();
        int TargetBufferLength { get; }
    }
}
