/*
 * Bridges I-Series custom commands to the custom actions layer: it subscribes to the service
 * client's CustomCommandTriggered event, re-raises it as CustomActionTriggered with only the
 * command id copied, and creates new commands on the client. A missing client or a client
 * exception is skipped or logged, never thrown to the caller.
 */
using System;
using LanriNia.Communicator.DeviceAccess.CustomActions;
using LanriNia.Communicator.DeviceAccess.Util;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.DeviceAccess.ISeries
{
	internal class ISeriesCustomActionsController : ICustomActionsController
	{
		internal ISeriesCustomActionsController()
		{
			try
			{
				var serviceClient = ISeriesManager.Instance;
				if (serviceClient != null)
				{
                    serviceClient.CustomCommandTriggered += OnCustomCommandTriggered;
				}
			}
			catch (Exception ex)
			{
				Logger.Instance.Error("Exception caugth while creating the custom actions controller: " + ex.Message);
			}
		}

        /// <summary>
        /// The re-raise goes through InvokeHelper.InvokeIfRequired; CustomActionsHandler listens on
        /// the other side and runs the action registered under that id.
        /// </summary>
        private void OnCustomCommandTriggered(object _, Tobii.ISeries.Client.DataTypes.CustomCommandTriggeredEventArgs customCommandTriggeredEventArgs)
        {
            InvokeHelper.InvokeIfRequired(new Action(() =>
                {
                    Communicator.Utilities.DotNet.EventHelper.Fire(CustomActionTriggered,
                        this,
                        new CustomCommandTriggeredEventArgs()
                        {
                            CustomCommandId = customCommandTriggeredEventArgs.CustomCommandId,
                        });
                }
            ));
        }

        public event EventHandler<CustomCommandTriggeredEventArgs> CustomActionTriggered;

		/// <summary>
		/// With no service client the call does nothing; exceptions from the client are logged and
		/// swallowed.
		/// </summary>
		public void CreateCustomAction(Guid id, string name, string description)
		{
			try
			{
				var serviceClient = ISeriesManager.Instance;
				serviceClient?.CreateNewCustomCommand(id, name, description);
			}
			catch (Exception ex)
			{
				Logger.Instance.Error("Exception caugth while creating new custom command: " + ex.Message);
			}
		}
	}
}
