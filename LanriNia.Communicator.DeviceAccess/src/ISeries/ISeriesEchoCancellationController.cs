/*
 * Wraps the service client's echo cancellation flag and change event, turning every client error
 * into a log entry and, on read, into false.
 */
using System;
using LanriNia.Communicator.DeviceAccess.Util;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.DeviceAccess.ISeries
{
	internal class ISeriesEchoCancellationController : IEchoCancellationController
	{
		internal ISeriesEchoCancellationController()
		{
			try
			{
                // If the client is null or the subscription throws, the failure is logged and
                // EnabledChanged never fires.
                ISeriesManager.Instance.IsEchoCancellationEnabledChanged += (_, __) => Fire(EnabledChanged);
            }
			catch (Exception ex)
			{
				Logger.Instance.Error("Exception caugth while creating the I-Series echo cancellation controller: " + ex.Message);
			}
		}

		public bool Enabled
		{
			get
			{
				try
				{
					return ISeriesManager.Instance.IsEchoCancellationEnabled;
				}
				catch (Exception ex)
				{
					Logger.Instance.Error("Exception caugth while getting IsEchoCancellationEnabled: " + ex.Message);

					return false;
				}
			}
			set
			{
				try
				{
					ISeriesManager.Instance.IsEchoCancellationEnabled = value;
				}
				catch (Exception ex)
				{
					Logger.Instance.Error("Exception caugth while setting IsEchoCancellationEnabled: " + ex.Message);
				}
			}
		}

		public event EventHandler EnabledChanged;

		/// <summary>
		/// Takes the delegate value at the moment of the call and fires it through
		/// InvokeHelper.InvokeIfRequired with empty event args.
		/// </summary>
		private void Fire(Delegate del)
		{
			InvokeHelper.InvokeIfRequired(() => EventHelper.Fire(del, this, EventArgs.Empty));
		}
	}
}
