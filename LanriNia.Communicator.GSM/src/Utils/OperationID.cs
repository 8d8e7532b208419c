/*
 * Hands out increasing operation numbers from one shared instance, which is created lazily on
 * first access.
 */
namespace LanriNia.Communicator.GSM.Utils
{
	using System;

	/// <summary>
	/// Summary description for OperationID.
	/// </summary>
	internal class OperationID
	{
		public OperationID()
		{

		}

		internal static OperationID Instance
		{
			get
			{
				if (_operationID == null)
				{
					_operationID = new OperationID();
				}
				return _operationID;
			}
		}

		internal int NextID()
		{
			// The counter is incremented first, so the first call returns 1.
			return (_id = _id + 1) % Int32.MaxValue;
		}
		private static OperationID _operationID;
		private int _id;
	}
}
