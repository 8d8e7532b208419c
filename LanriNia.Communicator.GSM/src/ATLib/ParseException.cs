using System;

namespace LanriNia.Communicator.GSM.ATLib
{
	/// <summary>
	/// Thrown when a parsing error occurs
	/// </summary>
	public class ParseException : Exception
	{
		#region Constructors

		/// <summary>
		/// Carries no message or inner exception; the caught cause is not kept.
		/// </summary>
		public ParseException()
		{
		}

		#endregion
	}
}
