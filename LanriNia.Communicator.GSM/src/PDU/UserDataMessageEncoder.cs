/*
 * Base for the user data encoders: each subclass reports its coding scheme, holds the text, and
 * turns it into hex message parts or back. split and join are the shared helpers that cut a byte
 * array into fixed-size chunks and put chunks back together up to a given length.
 */
namespace LanriNia.Communicator.GSM.PDU
{
	using System;
	using System.Collections.Generic;

	///<summary>
	///
	/// Abstract base class for Message encoders.
	/// </summary>
	internal abstract class UserDataMessageEncoder
	{
		#region Public types
		/// <summary>
		/// The coding values sit in bits 2-3 of the coding scheme octet, and ReservedMask selects
		/// those two bits. PDUCreator tests the same bits to tell the default alphabet apart from
		/// 8-bit and UCS2.
		/// </summary>
		public enum DataCodingScheme : int
		{
			ReservedMask = 12, // 00001100
			_7bit = 0x0,
			_8bit = 0x4,
			UCS2 = 0x8
		}
		#endregion
		#region Public properties
		public abstract DataCodingScheme CodingScheme{get;}
		public abstract string UnicodeEncodedMessage{get; set;}
	
		#endregion

		#region Public methods
		public abstract void FromUserDataMessageParts(int userDataMessageLength, int userDataHeaderLength, params string[] userDataMessageParts);
	
		public abstract string[] ToUserDataMessageParts(int userDataHeaderLength);

		#endregion

		#region Public abstract properties
		public abstract int MessagePartCount{ get;}

		public abstract int GetUserDataMessagePartLength(int index);
		#endregion

		#region Private methods
		/// <summary>
		/// With 12 items and length 5, this gives chunks of 5, 5 and 2, and an empty array gives an
		/// empty list. length must be positive, because 0 never moves the index forward.
		/// </summary>
		protected List<T[]> split<T>(T[] arrayOfT, int length)
		{
			List<T[]> arrayListOfT = new List<T[]>();
			for(int index  = 0; index < arrayOfT.Length; index += length)
			{
				int partLength = Math.Min(length, arrayOfT.Length - index);
				T[] tPart = new T[partLength];
				for(int j = index; j < Math.Min(arrayOfT.Length, index + length); j++)
				{
					tPart[j - index] = arrayOfT[j];
				}
				arrayListOfT.Add(tPart);

			}

			return arrayListOfT;
		}
		
		/// <summary>
		/// Parts of 4, 4 and 4 with length 10 give 4 + 4 + 2 items, and anything past length is
		/// dropped. If the parts hold fewer items than length, the result is simply shorter.
		/// </summary>
		protected T[] join<T>(ICollection<T[]> arraysOfT, int length)
		{
			List<T> arrayOfT = new List<T>();
			foreach(T[] tPart in arraysOfT)
			{
				if (arrayOfT.Count + tPart.Length <= length)
				{					
					arrayOfT.AddRange(tPart);
				}
				else
				{
					for(int i = 0, partLength = Math.Min(length - arrayOfT.Count, tPart.Length); i < partLength; i++)
					{
						arrayOfT.Add(tPart[i]);
					}
				}
			}
			return arrayOfT.ToArray();
		}
		#endregion
	}
}
