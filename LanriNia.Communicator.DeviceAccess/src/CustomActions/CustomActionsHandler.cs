/*
 * Keeps a list of custom actions and runs the matching one when the controller raises
 * CustomActionTriggered. Registering also announces the action to the controller by id, name and
 * description, so an action flows from registration, through the controller's event, to a lookup
 * by id and Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace LanriNia.Communicator.DeviceAccess.CustomActions
{
	public class CustomActionsHandler : ICustomActionsHandler
	{
		private readonly ICustomActionsController _actionsController;
        private readonly List<ICustomAction> _customActionList = new List<ICustomAction>();
        private static readonly Guid MenuGuid = new Guid("{B9DC1C5A-081B-4A6A-9650-B907F9C518B8}");

        internal CustomActionsHandler(ICustomActionsController controller)
        {
            _actionsController = controller;

            if (_actionsController != null)
            {
                _actionsController.CustomActionTriggered += OnCustomActionTriggered;
            }
		}

		/// <summary>
		/// Ids are matched, not objects, so the first action registered under an id wins and a
		/// later action with the same id is ignored.
		/// </summary>
		public void RegisterCustomAction(ICustomAction action)
		{
			if (IsKnownCustomAction(action.CustomActionId))
				return;

			_customActionList.Add(action);
            
			// An action with the MenuGuid id is still tracked and executed locally but is never
			// created on the controller.
			if (_actionsController != null && action.CustomActionId != MenuGuid)
			{
				_actionsController.CreateCustomAction(action.CustomActionId, action.CustomActionName, action.CustomActionDescription);
			}
		}

		/// <summary>
		/// Removes by reference and leaves the action created on the controller; registering it
		/// again later calls CreateCustomAction again.
		/// </summary>
		public void UnregisterCustomAction(ICustomAction action)
		{
			if (_customActionList != null)
				_customActionList.Remove(action);
		}

		private void OnCustomActionTriggered(object sender, CustomCommandTriggeredEventArgs eventArgs)
		{
			var actionToExecute = eventArgs.CustomCommandId;
			var customAction = GetCustomAction(actionToExecute);

			if (customAction != null)
			{
				customAction.Execute();
				return;
			}

			return;
		}

		private ICustomAction GetCustomAction(Guid actionId)
		{
			if (_customActionList == null)
				return null;

			return _customActionList.FirstOrDefault(customCommunicatorAction => customCommunicatorAction.CustomActionId == actionId);
		}

		private bool IsKnownCustomAction(Guid actionId)
		{
			return (GetCustomAction(actionId) != null) ? true : false;
		}
	}
}
