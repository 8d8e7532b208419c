/*
 * Describes a PCM format by frequency, channel count and sample width, compared by value. Two
 * descriptions are equal only when all three fields match and both objects have exactly the same
 * runtime type.
 */
using System;

namespace LanriNia.Communicator.Audio.PcmFormatConverter
{
  internal class PcmFormatDescription : IEquatable<PcmFormatDescription>
  {
    public int Frequency { get; set; }

    public short Channels { get; set; }

    public PcmBitsPerSample BitsPerSample { get; set; }

    public bool Equals( PcmFormatDescription other )
    {
      if ( ReferenceEquals( null, other ) )
        return false;
 
      if ( ReferenceEquals( this, other ) )
        return true;
 
      return Frequency == other.Frequency && Channels == other.Channels && BitsPerSample == other.BitsPerSample;
    }

    public override bool Equals( object obj )
    {
      if ( ReferenceEquals( null, obj ) )
        return false;

      if ( ReferenceEquals( this, obj ) )
        return true;

      if ( obj.GetType() != GetType() )
        return false;

      return Equals( ( PcmFormatDescription ) obj );
    }

    /// <summary>
    /// Multiply-by-397 and XOR mixing of the three fields. The unchecked block lets the
    /// multiplication wrap instead of throwing on overflow.
    /// </summary>
    public override int GetHashCode()
    {
      unchecked
      {
        int result = Frequency;
        result = ( result * 397 ) ^ Channels.GetHashCode();
        result = ( result * 397 ) ^ ( int ) BitsPerSample;
        return result;
      }
    }
  }
}
