/*
 * Converts between the PcmBitsPerSample enum, a plain bit count and the AudioSoundRecorder WAV
 * encode mode. Any unrecognised input in all three conversions falls back to 8-bit unsigned, so,
 * for example, a bit count of 12 becomes PcmU8 and converts back to 8.
 */
using AudioSoundRecorder;

namespace LanriNia.Communicator.Audio.PcmFormatConverter
{
  internal static class PcmFormatConverterExtensions
  {
    /// <summary>
    /// Picks the WAV encode mode for a sample width. An unlisted value gets the 8-bit mode.
    /// </summary>
    internal static enumWavEncodeModes ToWavEncodeMode( this PcmBitsPerSample pcmBitsPerSample )
    {
      switch ( pcmBitsPerSample )
      {
        case PcmBitsPerSample.PcmU8:
          return enumWavEncodeModes.WaveUncompressedNormal8Bit;
        case PcmBitsPerSample.PcmS16:
          return enumWavEncodeModes.WavePCM16Bit;
        case PcmBitsPerSample.PcmS24:
          return enumWavEncodeModes.WavePCM24Bit;
        case PcmBitsPerSample.PcmS32:
          return enumWavEncodeModes.WavePCM32Bit;
        default:
          return enumWavEncodeModes.WaveUncompressedNormal8Bit;
      }
    }

    /// <summary>
    /// Returns the bit count for a sample width; for example, PcmS24 gives 24. An unlisted value
    /// gives 8.
    /// </summary>
    internal static short ToShort(this PcmBitsPerSample pcmBitsPerSample)
    {
      switch (pcmBitsPerSample)
      {
        case PcmBitsPerSample.PcmU8:
          return 8;
        case PcmBitsPerSample.PcmS16:
          return 16;
        case PcmBitsPerSample.PcmS24:
          return 24;
        case PcmBitsPerSample.PcmS32:
          return 32;
        default:
          return 8;
      }
    }

    /// <summary>
    /// Inverse of ToShort for 8, 16, 24 and 32. Any other count maps to PcmU8.
    /// </summary>
    internal static PcmBitsPerSample ToPcmBitsPerSample( this short numberOfBitsPerSample )
    {
      switch( numberOfBitsPerSample )
      {
        case 8:
          return PcmBitsPerSample.PcmU8;
        case 16:
          return PcmBitsPerSample.PcmS16;
        case 24:
          return PcmBitsPerSample.PcmS24;
        case 32:
          return PcmBitsPerSample.PcmS32;
        default:
          return PcmBitsPerSample.PcmU8;
      }
    }
  }
}
