/*
 * Holds one lazily created service client for the whole process.
 */
using System;
using LanriNia.Communicator.DeviceAccess.Util;

namespace LanriNia.Communicator.DeviceAccess.ISeries
{
	internal static class ISeriesManager
	{
		internal static Tobii.ISeries.Client.IServiceClient Instance => ServiceClient.Value;

		/// <summary>
		/// Lazy caches whatever the factory returns, including null after a failure, so a failed
		/// creation is not retried.
		/// </summary>
		private static readonly System.Lazy<Tobii.ISeries.Client.IServiceClient> ServiceClient
			= new System.Lazy<Tobii.ISeries.Client.IServiceClient>(CreateIServiceClient);

		private static Tobii.ISeries.Client.IServiceClient CreateIServiceClient()
		{
			try
			{
				// The factory is disposed right after it creates the client, which is returned and
				// kept.
				using (var clientFactory = new Tobii.ISeries.Client.ClientFactory())
				{
					return clientFactory.CreateServiceClient();
				}
			}
			catch (Exception ex)
			{
				Logger.Instance.Warning("Exception caught while creating I-Series service client: " + ex.Message);

				return null;
			}
		}
	}
}
