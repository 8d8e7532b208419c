/*
 * Declares a sealed exception type whose only constructor takes no arguments and sets no message.
 */
using System;

namespace LanriNia.Communicator.Facebook
{
	sealed class InvalidTypeOfButtonException : Exception
	{
		#region Constructor
		public InvalidTypeOfButtonException()
		{}
		#endregion
	}
}
