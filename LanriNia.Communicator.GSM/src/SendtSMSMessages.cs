/*
 * Holds an integer ID together with the array of user-originated messages it belongs to. Both can
 * be replaced after construction, and the array is kept by reference.
 */
namespace LanriNia.Communicator.GSM
{
	/// <summary>
	/// Summary description for SendtSMSMessages.
	/// </summary>
	internal class SendtSMSMessages
	{
		internal SendtSMSMessages(int id, UserOriginatedSMSMessage[] messages)
		{
			_id = id;
			_messages = messages;
		}
			
		#region Properties

		public UserOriginatedSMSMessage[] Messages
		{
			get
			{
				return _messages;
			}
			set
			{
				_messages = value; 
			}
		}

		public int ID
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value; 
			}
		}
		#endregion

		int _id;
		UserOriginatedSMSMessage[] _messages;


	}
}
