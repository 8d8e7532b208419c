/*
 * Records the actions it registers with the device's handler so that all of them can later be
 * unregistered in one call.
 */
using System.Collections.Generic;
namespace LanriNia.Communicator.DeviceAccess.CustomActions
{
	public class CustomActionsHelper
	{
		private readonly List<ICustomAction> _customActionsList = new List<ICustomAction>();

		public void RegisterCustomAction(ICustomAction customAction)
		{
			_customActionsList.Add(customAction);

			Device.Instance.CustomActionsHandler.RegisterCustomAction(customAction);
		}

		public void UnregisterAllCustomActions()
		{
			// Iterates over a copy because the loop removes items from the list it would otherwise
			// be walking.
			foreach (var action in new List<ICustomAction>(_customActionsList))
			{
				_customActionsList.Remove(action);
				Device.Instance.CustomActionsHandler.UnregisterCustomAction(action);
			}
		}
	}
}
