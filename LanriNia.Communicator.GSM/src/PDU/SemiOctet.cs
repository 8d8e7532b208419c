/*
 * Holds a 4-bit BitPattern made either from one hex digit or from a pattern that is already 4 bits
 * long. It gives the value back as a long or as an uppercase hex digit.
 */
namespace LanriNia.Communicator.GSM.PDU
{
	using System;

	/// <summary>
	/// Summary description for SemiOctet.
	/// </summary>
	internal class SemiOctet
	{
		#region Private fields
		private BitPattern _bitPattern;
		#endregion
		#region Public constants
		public const long MaxValue = 15L;
		public const long MinValue = 0L;
		#endregion
		#region Constructors
		public SemiOctet(char hexDigit)
		{
			try
			{
				// Any character that is not a hex digit makes the parse fail, and that failure is
				// turned into a bare ArgumentException.
				_bitPattern = new BitPattern(long.Parse(hexDigit.ToString(), System.Globalization.NumberStyles.HexNumber), 4);
				
			}
			catch (Exception)
			{
				throw new ArgumentException();
			}
		}

		public SemiOctet(BitPattern bitPattern)
		{
			if (bitPattern.Length != 4)
			{
				throw new ArgumentException();
			}
			_bitPattern = bitPattern;
		}
		#endregion
		#region Public members
		public override string ToString()
		{
			return _bitPattern.Value.ToString("X");
		}
		#endregion
		#region Public not documented methods
		public long ToLong()
		{
			return _bitPattern.Value;
		}
		#endregion
		#region Public properties
		public BitPattern BitPattern
		{
			get
			{
				return _bitPattern;
			}
		}
		#endregion
	}
}
