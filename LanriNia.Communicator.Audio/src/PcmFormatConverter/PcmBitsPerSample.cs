/*
 * Sample encodings: unsigned 8-bit, then signed 16, 24 and 32-bit.
 */
namespace LanriNia.Communicator.Audio.PcmFormatConverter
{
	internal enum PcmBitsPerSample
	{
		PcmU8 = 0,
		PcmS16,
		PcmS24,
		PcmS32
	}
}
