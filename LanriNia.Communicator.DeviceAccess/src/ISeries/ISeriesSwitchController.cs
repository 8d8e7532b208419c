/*
 * Re-raises the service client's SwitchTriggered events as its own SwitchTriggered, passing the
 * same event args through InvokeHelper.InvokeIfRequired.
 */
using System;
using Tobii.ISeries.Client.DataTypes;
using LanriNia.Communicator.DeviceAccess.Util;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.DeviceAccess.ISeries
{
	internal class ISeriesSwitchController : ISwitchController
	{
		internal ISeriesSwitchController()
		{
			try
			{
				var serviceClient = ISeriesManager.Instance;
				// With no client, or if subscribing throws, nothing is subscribed and
				// SwitchTriggered never fires.
				if (serviceClient != null)
				{
                    serviceClient.SwitchTriggered += (_, eventArgs) => InvokeHelper.InvokeIfRequired(() => EventHelper.Fire(SwitchTriggered, this, eventArgs));
                }
			}
			catch (Exception ex)
			{
				Logger.Instance.Error("Exception caught while creating the I-Series switch controller: " + ex.Message);
			}
		}

		public event EventHandler<SwitchTriggeredEventArgs> SwitchTriggered;
	}
}
