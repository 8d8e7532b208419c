namespace LanriNia.Communicator.GSM.Notifications
{
	/// <summary>
	/// A notification that is raised when an asynchronous operation finishes, either by 
	/// failing, by succeeding, or having been cancelled
	/// </summary>
	public class OperationFinishedNotification : INotification
	{
	}
}
